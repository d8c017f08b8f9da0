/*
 * Takes an IMethodInvocation in Invoke and returns an object as the result.
 */
namespace Galbenia.Web.Framework {
    public interface IMethodInterceptor {
        object Invoke(IMethodInvocation invocation);
    }
}
