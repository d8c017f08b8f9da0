/*
 * Looks up the repair-record list's grid, print button and view button, then wires the form's
 * Loading event, grid row double-click, per-cell rendering and row hover, and the view button to
 * the cast RepairBillListAction.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{
    
    
    /// <summary>
    /// 维修记录
    /// </summary>
    public class RepairBillListForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button view;

        protected override void InitializeAction()
        {
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
			this.view = base.GetControl<Galbenia.Windows.Controls.Button>("view");
            RepairBillListAction action = ((RepairBillListAction)(this.Action));
            base.Loading += new System.EventHandler(action.doLoading);
            // A row double-click and the view button's Click both call doShowBill, so either path
            // reaches the same handler.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.CellRendering += new System.EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            this.view.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
