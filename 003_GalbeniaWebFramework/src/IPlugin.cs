/*
 * Plugin contract: a single parameterless Register method.
 */
namespace Galbenia.Web.Framework {
    public interface IPlugin {
        void Register();
    }
}
