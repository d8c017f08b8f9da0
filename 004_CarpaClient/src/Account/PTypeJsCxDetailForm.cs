/*
 * Wires PTypeJsCxDetailForm's grid and one button to PTypeJsCxDetailAction, fetching the grid into
 * a field before attaching the loading, row double-click and mouse-enter handlers.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;

namespace CarpaClient.Account
{
    public class PTypeJsCxDetailForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            grid = this.GetControl<RFGrid>("grid");
            Button __button1 = this.GetControl<Button>("__button1");
            PTypeJsCxDetailAction acm = (PTypeJsCxDetailAction)base.Action;
            this.Loading += new System.EventHandler(acm.doFormLoading);
            // doShowBill also serves __button1, so the grid row and the button share one path.
            grid.RowDoubleClick += new System.EventHandler(acm.doShowBill);
            grid.RowMouseEnter += acm.doRowMouseEnter;
            __button1.Click += new System.EventHandler(acm.doShowBill);
        }
        internal RFGrid grid;
    }
}
