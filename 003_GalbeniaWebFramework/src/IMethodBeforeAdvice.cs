/*
 * Callback given a call's target and arguments, through a method named Before.
 */
namespace Galbenia.Web.Framework {
    public interface IMethodBeforeAdvice {
        void Before(object target, object[] args);
    }
}
