/*
 * Binds a list grid, a print button, a report action and add, replicate, edit and delete buttons
 * to fields, then sends the grid and button events to a BalanceTypeManagmentAction.
 * Double-clicking a row and pressing the edit button go to separate handlers, doRowDbClick and
 * doEdit.
 */
namespace CarpaClient.Base {

	#region << Form Declare >>

	/// <summary>
	/// BalanceTypeManagmentForm
	/// </summary>
	public class BalanceTypeManagmentForm : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for BalanceTypeManagmentForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		/// <summary>
		/// The print button and this report action get no handler in this method; they are only
		/// stored.
		/// </summary>
		internal Galbenia.Windows.Controls.ReportAction BalanceType;
		internal Galbenia.Windows.Controls.Button btnAdd;
		internal Galbenia.Windows.Controls.Button btnReplicate;
		internal Galbenia.Windows.Controls.Button btnEdit;
		internal Galbenia.Windows.Controls.Button btnDeleted;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.BalanceType = this.GetControl<Galbenia.Windows.Controls.ReportAction>("BalanceType");
			this.btnAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
			this.btnReplicate = this.GetControl<Galbenia.Windows.Controls.Button>("btnReplicate");
			this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			this.btnDeleted = this.GetControl<Galbenia.Windows.Controls.Button>("btnDeleted");
			// The cast throws if the form's Action is of another type, leaving the grid and all
			// four buttons unwired.
			BalanceTypeManagmentAction a = (BalanceTypeManagmentAction)this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(a.doRowDbClick);
			// RowMouseEnter uses its own argument type, DataGridRowMouseEnterEventArgs, unlike the
			// plain EventHandler used for the clicks.
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(a.doRowMouseEnter);
			this.btnAdd.Click += new System.EventHandler(a.doAdd);
			this.btnReplicate.Click += new System.EventHandler(a.doReplicate);
			this.btnEdit.Click += new System.EventHandler(a.doEdit);
			this.btnDeleted.Click += new System.EventHandler(a.doDeleted);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BalanceTypeManagmentForm"/> class.
		/// </summary>
		public BalanceTypeManagmentForm() : base() { }
	}

	#endregion << Form Declare >>
}
