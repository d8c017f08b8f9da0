/*
 * Wires a stock detail report form: the title, stock label, grid, print and report controls are
 * stored in fields, two buttons are fetched into locals, and grid and button events go to a
 * FactStocksDetailAction. The grid carries four handlers, for double-click, mouse enter, row
 * rendering and after-bind, and the form's Loading event goes to DoLoading.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;

    public class FactStocksDetailForm : Form
    {
        internal Label lblTitle;
        internal TextLabel stocklb;
        internal RFGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction btnReport;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            this.lblTitle = base.GetControl<Label>("lblTitle");
            this.stocklb = base.GetControl<TextLabel>("stocklb");
            this.grid = base.GetControl<RFGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.btnReport = base.GetControl<ReportAction>("btnReport");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            // __button1 and __button2 are kept only in locals, so no field of the form holds them
            // once this method returns.
            Button btnSort = base.GetControl<Button>("__button1");
            Button btnBill = base.GetControl<Button>("__button2");
            FactStocksDetailAction action = (FactStocksDetailAction) base.Action;
            base.Loading += new System.EventHandler(action.DoLoading);
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            // btnBill and a double-click on a grid row both call doShowBill.
            btnSort.Click += new System.EventHandler(action.doSort);
            btnBill.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
