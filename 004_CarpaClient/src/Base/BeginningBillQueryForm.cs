/*
 * Wires a bill list grid, its checkbox column, a report action, a print spacer and query, modify,
 * add and delete buttons to a BeginningBillQueryAction. The grid raises three handlers: row double
 * click, cell rendering and checkbox column change. The column change comes through a column kept
 * only in a local.
 */
namespace CarpaClient.Base {

	#region << Form Declare >>

	/// <summary>
	/// BeginningBillQueryForm
	/// </summary>
	public class BeginningBillQueryForm : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for BeginningBillQueryForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.ReportAction voucher;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnQuery;
		internal Galbenia.Windows.Controls.Button btnModifyBill;
		internal Galbenia.Windows.Controls.Button btnAddDtypeEtype;
		internal Galbenia.Windows.Controls.Button btnDelBill;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1;
			// The column is fetched by its composite name and not kept as a field; this method
			// uses it only to attach doChange.
			multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			this.voucher = this.GetControl<Galbenia.Windows.Controls.ReportAction>("voucher");
			// The voucher report action and printPannel, an HSpacer, are stored without handlers.
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnQuery = this.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
			this.btnModifyBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnModifyBill");
			this.btnAddDtypeEtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddDtypeEtype");
			this.btnDelBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelBill");
			BeginningBillQueryAction a = (BeginningBillQueryAction)this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(a.doBillDouble);
			// CellRendering passes DataGridCellRenderingEventArgs to doRending as the grid renders
			// its cells.
			this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(a.doRending);
			// Column Change uses EventHandler<ColumnChangeEventArgs>, so doChange must take that
			// argument type or a base of it.
			multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(a.doChange);
			this.btnQuery.Click += new System.EventHandler(a.doQuery);
			this.btnModifyBill.Click += new System.EventHandler(a.doModifyBill);
			this.btnAddDtypeEtype.Click += new System.EventHandler(a.btnAddDtypeEtype_Click);
			this.btnDelBill.Click += new System.EventHandler(a.doDelBill);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BeginningBillQueryForm"/> class.
		/// </summary>
		public BeginningBillQueryForm() : base() { }
	}

	#endregion << Form Declare >>
}
