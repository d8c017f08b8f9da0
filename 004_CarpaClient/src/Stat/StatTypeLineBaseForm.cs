/*
 * Binds a report form of six hidden fields, two labels, a unit drop-down, a grid with a print
 * button, a ReportAction and ten buttons, and routes their events to one StatTypeLineBaseAction.
 * Loading runs doFormLoading, a change of unit runs doonchange, and the grid reports resets,
 * mouse-over, double-clicks, row rendering and data binding. Each button has its own handler
 * except btnMx, which shares doShowDetail with a grid row double-click. btnPrint, tReport,
 * printPannel and both labels get no handler here.
 */
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

using CarpaClient.Stat;

namespace CarpaClient.Stat
{
	public class StatTypeLineBaseForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// The six hidden fields give the action values it can read without showing them. Nothing
		/// in this class links Displaydopreferencemoney to btnpreferencemoney.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField billType;
		internal Galbenia.Windows.Controls.HiddenField userCode;
		internal Galbenia.Windows.Controls.HiddenField fullName;
		internal Galbenia.Windows.Controls.HiddenField priceMode;
		internal Galbenia.Windows.Controls.HiddenField limitCostPrice;
		internal Galbenia.Windows.Controls.HiddenField Displaydopreferencemoney;
		internal Galbenia.Windows.Controls.Label lblReport;
		internal Galbenia.Windows.Controls.Label lblData;
		internal Galbenia.Windows.Controls.DropDownEdit unit;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		/// <summary>
		/// Looked up through GetControl like the visual controls; none of its events is wired here.
		/// </summary>
		internal Galbenia.Windows.Controls.ReportAction tReport;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnPrice;
		internal Galbenia.Windows.Controls.Button btnRed;
		internal Galbenia.Windows.Controls.Button btnMx;
		internal Galbenia.Windows.Controls.Button btnBillType;
		internal Galbenia.Windows.Controls.Button btnMonth;
		internal Galbenia.Windows.Controls.Button btnSaleTotalDetail;
		internal Galbenia.Windows.Controls.Button btnFilter;
		internal Galbenia.Windows.Controls.Button btnOrder;
		internal Galbenia.Windows.Controls.Button btnpreferencemoney;
		internal Galbenia.Windows.Controls.Button btnShowZero;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.billType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
			this.userCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");
			this.fullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullName");
			this.priceMode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("priceMode");
			this.limitCostPrice = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limitCostPrice");
			this.Displaydopreferencemoney = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Displaydopreferencemoney");
			this.lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
			this.lblData = this.GetControl<Galbenia.Windows.Controls.Label>("lblData");
			this.unit = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnPrice = this.GetControl<Galbenia.Windows.Controls.Button>("btnPrice");
			this.btnRed = this.GetControl<Galbenia.Windows.Controls.Button>("btnRed");
			this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
			this.btnBillType = this.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
			this.btnMonth = this.GetControl<Galbenia.Windows.Controls.Button>("btnMonth");
			this.btnSaleTotalDetail = this.GetControl<Galbenia.Windows.Controls.Button>("btnSaleTotalDetail");
			this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
			this.btnOrder = this.GetControl<Galbenia.Windows.Controls.Button>("btnOrder");
			this.btnpreferencemoney = this.GetControl<Galbenia.Windows.Controls.Button>("btnpreferencemoney");
			this.btnShowZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");

			// Every subscription below uses this one instance, so the handlers share whatever
			// state the action keeps. The cast throws InvalidCastException if Action is another
			// type.
			StatTypeLineBaseAction action = ((StatTypeLineBaseAction)(this.Action));
			this.Loading += new System.EventHandler(action.doFormLoading);
			// doonchange fires whenever the unit selection changes, without any button being
			// pressed.
			this.unit.Change += new System.EventHandler(action.doonchange);
			// Reset, hover, double-click, per-row rendering and post-bind each have their own
			// handler. A double-click opens the same doShowDetail that btnMx uses.
			this.grid.AfterReset += new System.EventHandler(action.doAfterRest);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
			this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
			this.btnPrice.Click += new System.EventHandler(action.doPrice);
			this.btnRed.Click += new System.EventHandler(action.doRed);
			// Same handler as RowDoubleClick, so a click on btnMx and a row double-click both run
			// doShowDetail.
			this.btnMx.Click += new System.EventHandler(action.doShowDetail);
			this.btnBillType.Click += new System.EventHandler(action.doBillType);
			this.btnMonth.Click += new System.EventHandler(action.doMonth);
			this.btnSaleTotalDetail.Click += new System.EventHandler(action.doSaleTotalDetail);
			this.btnFilter.Click += new System.EventHandler(action.doFilter);
			this.btnOrder.Click += new System.EventHandler(action.doOrder);
			this.btnpreferencemoney.Click += new System.EventHandler(action.dopreferencemoney);
			this.btnShowZero.Click += new System.EventHandler(action.doShowZero);
		}
	}
}
