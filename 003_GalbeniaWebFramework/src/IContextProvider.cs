/*
 * Supplies the current IContext whenever ObjectFactory looks up its plugin manager.
 */
namespace Galbenia.Web.Framework {
    public interface IContextProvider {
        IContext GetContext();
    }
}
