using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The variables that the server hands to a page or to the application.
    /// </summary>
    public class GamlContext : HashObject
    {
        public bool VariableExists(string name)
        {
            return ContainsKey(name);
        }
    }
}
