/*
 * Hook that receives an object once it has been created.
 */
namespace Galbenia.Web.Framework {
    public interface IAfterCreatingAdvice {
        void AfterCreating(object target);
    }
}
