using System.Collections.Generic;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The variables that the server hands to a page or to the application.
    /// </summary>
    public class GamlContext : HashObject
    {
        public GamlContext()
        {
        }

        public GamlContext(IDictionary<string, object> variables)
            : base(variables)
        {
        }

        /// <summary>
        /// The variables of the server page that started the client.
        /// </summary>
        public static GamlContext ServerContext
        {
            get { return (GamlContext)Galbenia.Windows.Application.ServerContext; }
        }

        public bool VariableExists(string name)
        {
            return ContainsKey(name);
        }
    }
}
