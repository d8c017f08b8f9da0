/*
 * Wires no controls or handlers; it only casts Action to MediaMainAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Help
{
    public class MediaMainForm : Form
    {
        protected override void InitializeAction()
        {
            MediaMainAction action = (MediaMainAction)Action;
        }
    }
}
