/*
 * One call's method, arguments and target, with Proceed returning an object.
 */
namespace Galbenia.Web.Framework {
    using System.Reflection;

    public interface IMethodInvocation {
        MethodInfo Method { get; }

        object[] Args { get; }

        object Target { get; }

        object Proceed();
    }
}
