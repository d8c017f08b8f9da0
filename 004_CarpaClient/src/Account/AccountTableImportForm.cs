/*
 * Looks up the import screen's title, table dropdown, import and view buttons, a panel of four
 * checkboxes and a grid, and routes their events to an AccountTableImportAction. The lookups run
 * before the cast and the subscriptions because every += below dereferences the field it has just
 * filled. Only the dropdown change, the two button clicks and the grid's checkbox column raise
 * handlers. The label, the panel, the four checkboxes and the grid are only stored in internal
 * fields.
 */
namespace CarpaClient.Account
{

	#region << Form Declare >>

	/// <summary>
	/// AccountTableImportForm
	/// </summary>
	public class AccountTableImportForm : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for AccountTableImportForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.DropDownEdit dp_Tables;
		internal Galbenia.Windows.Controls.Button btn_Import;
		internal Galbenia.Windows.Controls.Button btn_View;

		internal Galbenia.Windows.Controls.HPanel importpanel;
		/// <summary>
		/// The four checkboxes are assigned here but get no handler, so their state reaches other
		/// code only through these internal fields.
		/// </summary>
		internal Galbenia.Windows.Controls.CheckBox selectedItem1;
		internal Galbenia.Windows.Controls.CheckBox selectedItem2;
		internal Galbenia.Windows.Controls.CheckBox selectedItem3;
		internal Galbenia.Windows.Controls.CheckBox selectedItem4;

		internal Galbenia.Windows.Controls.XWGrid Grid;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.dp_Tables = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dp_Tables");
			this.btn_Import = this.GetControl<Galbenia.Windows.Controls.Button>("btn_Import");
			this.btn_View = this.GetControl<Galbenia.Windows.Controls.Button>("btn_View");
			this.importpanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("importpanel");
			this.selectedItem1 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("selectedItem1");
			this.selectedItem2 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("selectedItem2");
			this.selectedItem3 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("selectedItem3");
			this.selectedItem4 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("selectedItem4");
			this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
			Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1;
			// The column is kept only in a local; after this method the form holds no reference to
			// it.
			multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍Grid卍multiSelectColumn1");
			// If Action is any other type, this cast throws before any of the four handlers is
			// attached.
			AccountTableImportAction a = (AccountTableImportAction)this.Action;
			this.dp_Tables.Change += new System.EventHandler(a.doDropDownChange);
			this.btn_Import.Click += new System.EventHandler(a.doImport);
			this.btn_View.Click += new System.EventHandler(a.doView);
			// Column Change uses EventHandler<ColumnChangeEventArgs>, so doCheckBoxChange must
			// take that argument type or a base of it.
			multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(a.doCheckBoxChange);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="AccountTableImportForm"/> class.
		/// </summary>
		public AccountTableImportForm() : base() { }
	}

	#endregion << Form Declare >>
}
