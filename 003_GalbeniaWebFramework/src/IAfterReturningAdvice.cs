/*
 * Callback given the target, the call arguments and the returned value.
 */
namespace Galbenia.Web.Framework {
    public interface IAfterReturningAdvice {
        void AfterReturning(object target, object[] args, object returnValue);
    }
}
