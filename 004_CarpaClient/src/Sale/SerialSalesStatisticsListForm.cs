/*
 * Wires a sales statistics list: date labels, a grid and print controls are fetched by name, and
 * five buttons plus a grid double-click are routed to SerialSalesStatisticsListAction. Each button
 * here is stored in a field, unlike the forms that keep buttons looked up by names like __button1
 * as locals.
 */
namespace CarpaClient.Sale
{
	public class SerialSalesStatisticsListForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		internal Galbenia.Windows.Controls.Label startdate, enddate;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnFilter, btnFilterBillType;
		internal Galbenia.Windows.Controls.Button btnShowBill, btnReCalS, btnExplain;
		protected override void InitializeAction() {
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
			this.btnFilterBillType = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilterBillType");
			this.btnShowBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
			this.btnReCalS = this.GetControl<Galbenia.Windows.Controls.Button>("btnReCalS");
			this.btnExplain = this.GetControl<Galbenia.Windows.Controls.Button>("btnExplain");
			
			SerialSalesStatisticsListAction action = (SerialSalesStatisticsListAction)this.Action;
			// Double-clicking a row and clicking btnShowBill both run doShowBill, so the handler
			// has to behave the same for either sender.
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.btnFilter.Click += new System.EventHandler(action.doFilter);
			this.btnFilterBillType.Click += new System.EventHandler(action.doFilterBillType);
			this.btnShowBill.Click += new System.EventHandler(action.doShowBill);
			// btnReCalS maps to doReCalSerial and btnExplain maps to doExplain; the fields keep
			// the short names while the handlers use longer ones.
			this.btnReCalS.Click += new System.EventHandler(action.doReCalSerial);
			this.btnExplain.Click += new System.EventHandler(action.doExplain);
		}
		#endregion
	}
}
