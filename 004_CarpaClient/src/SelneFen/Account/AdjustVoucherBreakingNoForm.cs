/*
 * Wires a form with a text edit named stype and a grid to an AdjustVoucherBreakingNoAction. After
 * fetching the controls by name, InitializeAction subscribes doCellBeginEdit to the grid's
 * CellBeginEdit event. Clicks of the three unnamed buttons go to doResetCode, doHandmadeCoding and
 * doConfrim, following the button numbering.
 */
using CarpaClient.Account;
namespace SelneFen.Account
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class AdjustVoucherBreakingNoForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit stype;
        /// <summary>
        /// The field is typed as XWGrid but is cast to DataGrid when subscribing, to reach the
        /// CellBeginEdit event as declared there.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextEdit>("stype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The three buttons live only in locals; their sole role in this method is to carry
            // Click subscriptions.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            AdjustVoucherBreakingNoAction __action = (AdjustVoucherBreakingNoAction)this.Action;
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__action.doCellBeginEdit);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__action.doResetCode);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(__action.doHandmadeCoding);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button3)).Click += new System.EventHandler(__action.doConfrim);
        }
    }
}
