/*
 * Binds the bill stock view settings grid and two buttons to BillStockViewSetAction. The grid
 * sends cell rendering to DoCellRendering and row double-clicks to ShowHidden, and the two buttons
 * call selectAll and clearAll.
 */
namespace CarpaClient.BillCodeSet
{
    using Galbenia.Windows.Controls;
    
    
    public class BillStockViewSetForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            BillStockViewSetAction action = ((BillStockViewSetAction)(this.Action));
            // CellRendering uses the generic EventHandler with DataGridCellRenderingEventArgs, so
            // DoCellRendering must accept that argument type and not plain EventArgs.
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.DoCellRendering);
            // RowDoubleClick is a plain EventHandler, so ShowHidden has to find the affected row
            // from the grid itself.
            this.grid.RowDoubleClick += new System.EventHandler(action.ShowHidden);
            __button1.Click += new System.EventHandler(action.selectAll);
            __button2.Click += new System.EventHandler(action.clearAll);
        }
#endregion
    }
}
