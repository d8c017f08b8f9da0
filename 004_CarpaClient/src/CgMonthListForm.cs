/*
 * Wires a list form to a CgMonthListAction. The form has a hidden query type, title and date
 * labels, total type and unit dropdowns and a grid with a pager. It also has two print buttons
 * with their report actions, and input, line and chart buttons. The form subscribes to its own
 * Loaded event, so doFormLoaded runs once the form has loaded and these fields are set. The chart
 * can be opened two ways, and both go to doShowChart.
 */
namespace CarpaClient {
	/// <summary>
	/// CgMonthListForm
	/// </summary>
	public class CgMonthListForm  : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for CgMonthListForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.HiddenField queryType;
		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.Label startDate;
		internal Galbenia.Windows.Controls.Label endDate;
		internal Galbenia.Windows.Controls.DropDownEdit totalType;
		internal Galbenia.Windows.Controls.TextLabel pty;
		internal Galbenia.Windows.Controls.DropDownEdit unit;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.DataPager pgCustomer;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction report;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
		internal Galbenia.Windows.Controls.ReportAction reportall;
		internal Galbenia.Windows.Controls.HSpacer printPannel;

		internal Galbenia.Windows.Controls.Button btnInput;
		internal Galbenia.Windows.Controls.Button btnLine;
		internal Galbenia.Windows.Controls.Button btnChart;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.queryType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("queryType");
			this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.startDate = this.GetControl<Galbenia.Windows.Controls.Label>("startDate");
			this.endDate = this.GetControl<Galbenia.Windows.Controls.Label>("endDate");
			this.totalType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("totalType");
			this.pty = this.GetControl<Galbenia.Windows.Controls.TextLabel>("pty");
			this.unit = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.pgCustomer = this.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.report = this.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
			this.btnPrintAll = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
			this.reportall = this.GetControl<Galbenia.Windows.Controls.ReportAction>("reportall");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnInput = this.GetControl<Galbenia.Windows.Controls.Button>("btnInput");
			this.btnLine = this.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
			this.btnChart = this.GetControl<Galbenia.Windows.Controls.Button>("btnChart");
			CgMonthListAction a = (CgMonthListAction)this.Action;
			// Loaded is subscribed after all the lookups, so doFormLoaded finds every field set.
			this.Loaded += new System.EventHandler(a.doFormLoaded);
			this.totalType.Change += new System.EventHandler(a.doChange);
			// totalType and unit go to two different handlers, doChange and doonchange, not one
			// shared method.
			this.unit.Change += new System.EventHandler(a.doonchange);
			// NonNextLayerDoubleClick and btnChart both call doShowChart, so the chart opens from
			// a grid double click or from the button, and doShowChart receives either one as its
			// sender.
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(a.doShowChart);
			this.grid.SummaryLoaded += new System.EventHandler(a.doSummaryLoaded);
			// RowMouseEnter uses DataGridRowMouseEnterEventArgs, while the other grid events here
			// are plain EventHandler.
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(a.doRowMouseEnter);
			this.pgCustomer.PageIndexChanged += new System.EventHandler(a.doCustomerPageIndexChanged);
			// Only btnPrintAll has a Click handler; btnPrint and both report actions are not
			// subscribed in this method.
			this.btnPrintAll.Click += new System.EventHandler(a.DoPrintAll);
			this.btnInput.Click += new System.EventHandler(a.doInput);
			this.btnLine.Click += new System.EventHandler(a.doShowLine);
			this.btnChart.Click += new System.EventHandler(a.doShowChart);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="CgMonthListForm"/> class.
		/// </summary>
		public CgMonthListForm() : base() { }
	}
}
