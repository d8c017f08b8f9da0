/*
 * Contract for a plugin, with a single Register method that takes no arguments.
 */
namespace Galbenia.Windows.Framework
{
    public interface IPlugin
    {
        void Register();
    }
}
