using Galbenia.Windows.Controls;

namespace Galbenia.Windows.Gaml
{
    /// <summary>
    /// A form whose view is a .gaml file, loaded by its InitializeComponent (see PageForm).
    /// </summary>
    public class GamlForm : PageForm
    {
    }
}
