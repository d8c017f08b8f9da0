/*
 * Wires an insert form's grid to AccountPeriodCGInsertAction. Cell editing, selected-row deletion,
 * two number columns and the row-delete column each raise events into the action, and __button1
 * runs doSave. Only the label and the grid are kept in fields; the columns and the button stay
 * local once subscribed.
 */
namespace CarpaClient.Service {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class AccountPeriodCGInsertForm : Form {
        
        internal Label InsertLable;
        internal XWGrid grid;
        
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.InsertLable = base.GetControl<Label>("InsertLable");
            this.grid = base.GetControl<XWGrid>("grid");
            XWNumberColumn __卍grid卍xWNumberColumn1 = base.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            XWNumberColumn __卍grid卍xWNumberColumn2 = base.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn2");
            // The row-delete column is resolved separately from the grid so that its own Click can
            // be subscribed.
            RowDeleteColumn __卍grid卍rowDeleteColumn1 = base.GetControl<RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            Button __button1 = base.GetControl<Button>("__button1");
            // SelectedRowDeleting passes CancelEventArgs, so doNoDelete gets a Cancel flag it can
            // set to stop the deletion.
            AccountPeriodCGInsertAction action = ((AccountPeriodCGInsertAction)(this.Action));
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doDisableNullRow);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doNoDelete);
            ((Galbenia.Windows.Controls.Column)(__卍grid卍xWNumberColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doOriNumChange);
            ((Galbenia.Windows.Controls.Column)(__卍grid卍xWNumberColumn2)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNumChange);
            // This line uses the RowDeleteColumn's own Click event with no cast, sending
            // row-delete clicks to doChangetotal. This path is separate from the grid's
            // SelectedRowDeleting handler above.
            __卍grid卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(action.doChangetotal);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doSave);
        }
    }
}
