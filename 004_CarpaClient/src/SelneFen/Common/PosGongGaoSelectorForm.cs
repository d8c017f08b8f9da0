/*
 * Wires a filterable multi-select list form to a PosGongGaoSelectorAction. Pressing Enter in
 * filter and clicking the first unnamed button both go to a handler named doFilter. Enter on a
 * grid row goes to doEnterPress, and a change in the grid's multi-select column goes to
 * doCheckBox. The second unnamed button goes to doConfirm.
 */
using CarpaClient.Common;
namespace SelneFen.Common
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class PosGongGaoSelectorForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is fetched by its own compound key rather than through the
            // grid, and is held only in a local for its Change subscription.
            Galbenia.Windows.Controls.MultiSelectColumn __multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // RowEnterPress passes CancelEventArgs, whose Cancel flag lets doEnterPress request
            // cancellation.
            PosGongGaoSelectorAction __action = (PosGongGaoSelectorAction)this.Action;
            ((Galbenia.Windows.Controls.TextEditBase)(this.filter)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doFilter);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__action.doFilter);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__action.doEnterPress);
            ((Galbenia.Windows.Controls.Column)(__multiSelectColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doCheckBox);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(__action.doConfirm);
        }
    }
}
