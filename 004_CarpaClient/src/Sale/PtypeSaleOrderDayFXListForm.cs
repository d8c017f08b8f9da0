/*
 * Builds a sales report list form backed by PtypeSaleOrderDayFXListAction. It fetches labels, a
 * unit drop-down, grid, pager, two print buttons with report actions and several buttons. It then
 * sends unit changes, grid summary loading, double-clicks, row hovering, paging and button clicks
 * to the action.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Sale
{
	public class PtypeSaleOrderDayFXListForm:Form
	{
		internal Label lblReport;
		internal HPanel HPanel;
		internal Label lblStartDate;
		internal Label lblendDate;
		internal DropDownEdit unit;
		internal Label lblbtype;
		internal XWGrid grid;
		internal DataPager pgCustomer;
		internal XWPrintButton btnPrint;
		internal ReportAction tReport;
		internal XWPrintButton btnPrintAll;
		internal ReportAction tAllReport;
		internal HSpacer printPannel;
		internal Button btnInput;
		internal Button btnMx;
		internal Button ShowSaleZero;
		internal Button HiddenSaleZero;

		protected override void InitializeAction()
		{
			this.lblReport = this.GetControl<Label>("lblReport");
			this.HPanel = this.GetControl<HPanel>("HPanel");
			this.lblStartDate = this.GetControl<Label>("lblStartDate");
			this.lblendDate = this.GetControl<Label>("lblendDate");
			this.unit = this.GetControl<DropDownEdit>("unit");
			this.lblbtype = this.GetControl<Label>("lblbtype");
			this.grid = this.GetControl<XWGrid>("grid");
			this.pgCustomer = this.GetControl<DataPager>("pgCustomer");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.tReport = this.GetControl<ReportAction>("tReport");
			this.btnPrintAll = this.GetControl<XWPrintButton>("btnPrintAll");
			this.tAllReport = this.GetControl<ReportAction>("tAllReport");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			this.btnInput = this.GetControl<Button>("btnInput");
			this.btnMx = this.GetControl<Button>("btnMx");
			this.ShowSaleZero = this.GetControl<Button>("ShowSaleZero");
			this.HiddenSaleZero = this.GetControl<Button>("HiddenSaleZero");
			// The cast throws InvalidCastException on any other action type, before any
			// subscription below runs.
			PtypeSaleOrderDayFXListAction action = (PtypeSaleOrderDayFXListAction)this.Action;
            this.unit.Change += new System.EventHandler(action.doonchange);
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            // The grid's NonNextLayerDoubleClick and the btnMx click both go to doShowDetail, so
            // details can be opened from the grid or from the button.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            // RowMouseEnter receives DataGridRowMouseEnterEventArgs rather than plain EventArgs.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            // Page changes on pgCustomer reach the action through doCustomerPageIndexChanged.
            this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            this.btnInput.Click += new System.EventHandler(action.doInput);
            this.btnMx.Click += new System.EventHandler(action.doShowDetail);
            // Showing and hiding zero-sale rows use two buttons with separate handlers.
            this.ShowSaleZero.Click += new System.EventHandler(action.doShowSaleZero);
            this.HiddenSaleZero.Click += new System.EventHandler(action.doHiddenSaleZero);
		}
	}
}
