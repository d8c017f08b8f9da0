using System.Reflection;

namespace Galbenia.Web.Handlers
{
    /// <summary>
    /// Loads the assemblies of pages and resources by name (plug-in folders included).
    /// </summary>
    public interface IAssemblyLoader
    {
        Assembly Load(string assemblyName);
    }
}
