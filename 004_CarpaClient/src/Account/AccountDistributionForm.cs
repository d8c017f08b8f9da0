/*
 * Binds the distribution screen's named controls to fields and routes their events to an
 * AccountDistributionAction. InitializeAction first runs each GetControl lookup, then casts the
 * form's Action and subscribes its handlers. The type grid's selection, the radio list, a row
 * double click, the checkbox column and the two buttons all call into that one action object.
 */
namespace CarpaClient.Account {

	#region << Form Declare >>

	/// <summary>
	/// AccountDistributionForm
	/// </summary>
	public class AccountDistributionForm : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for AccountDistributionForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.XWGrid gridStype;
		internal Galbenia.Windows.Controls.RadioButtonList rdb_ATypeShow;
		internal Galbenia.Windows.Controls.XWGrid gridAccount;
		internal Galbenia.Windows.Controls.Button btnCancelDist;
		internal Galbenia.Windows.Controls.Button btnDistribute;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.gridStype = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridStype");
			this.rdb_ATypeShow = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rdb_ATypeShow");
			this.gridAccount = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridAccount");
			Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1;
			// The checkbox column is found by its composite name and kept only in a local, not a
			// field, so it is used here only to attach its Change handler.
			multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridAccount卍multiSelectColumn1");
			this.btnCancelDist = this.GetControl<Galbenia.Windows.Controls.Button>("btnCancelDist");
			this.btnDistribute = this.GetControl<Galbenia.Windows.Controls.Button>("btnDistribute");
			// The cast throws InvalidCastException if the form holds any other action type, and
			// then no handler below is attached.
			AccountDistributionAction a = (AccountDistributionAction)this.Action;
			this.gridStype.SelectionChanged += new System.EventHandler(a.OnStypeSelectionChanged);
			this.rdb_ATypeShow.Change += new System.EventHandler(a.OnATypeShowChanged);
			this.gridAccount.RowDoubleClick += new System.EventHandler(a.OnRowDbClick);
			// The column raises ColumnChangeEventArgs, so OnAtypeCheckBoxChanged must accept that
			// type or a base of it.
			multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(a.OnAtypeCheckBoxChanged);
			this.btnCancelDist.Click += new System.EventHandler(a.OnCancelDist);
			this.btnDistribute.Click += new System.EventHandler(a.OnDistribute);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="AccountDistributionForm"/> class.
		/// </summary>
		public AccountDistributionForm() : base() { }
	}

	#endregion << Form Declare >>
}
