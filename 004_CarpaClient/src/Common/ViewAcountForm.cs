/*
 * Fetches the grid and close button of the account view form into fields; this class subscribes no
 * events, so no action handlers are attached here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class ViewAcountForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        protected override void InitializeAction()
        {
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
        }
    }
}
