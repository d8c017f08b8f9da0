using System.Windows.Controls;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A page of the client: a view with its controls, opened with page parameters.
    /// </summary>
    public class Form : UserControl
    {
        /// <summary>
        /// The parameters the page was opened with.
        /// </summary>
        public IHashObject PageParams { get; set; }
    }
}
