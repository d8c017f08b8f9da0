/*
 * Only fetches the grid into an internal field; no Action is read and no events are wired here.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Nvip
{
    public class VipCardChooseCustomForm : Form
    {
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
        }
    }
}
