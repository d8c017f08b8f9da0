/*
 * Stores the scheme controls, three selector edits, a year dropdown, start and end period
 * dropdowns and a default button, then wires them to an
 * Ac_BalanceAssistCombinationConditionAction. Stype raises two handlers: one when a selector entry
 * is picked and one on any change. A change to Fyear calls doFyearChange, and both period
 * dropdowns share PeriodChange. Submitting goes through a button known only by its internal name,
 * which is looked up into a local.
 */
namespace CarpaClient.Base {

	#region << Form Declare >>

	/// <summary>
	/// Ac_BalanceAssistCombinationConditionForm
	/// </summary>
	public class Ac_BalanceAssistCombinationConditionForm : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for Ac_BalanceAssistCombinationConditionForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
		/// <summary>
		/// AsNidName and Acs are only stored; no handler is attached to them here.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit AsNidName;
		internal Galbenia.Windows.Controls.XWSelectorEdit Acs;
		internal Galbenia.Windows.Controls.DropDownEdit Fyear;
		internal Galbenia.Windows.Controls.DropDownEdit FPeriodStart;
		internal Galbenia.Windows.Controls.DropDownEdit FPeriodEnd;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.Stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
			this.AsNidName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("AsNidName");
			this.Acs = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Acs");
			this.Fyear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");
			this.FPeriodStart = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodStart");
			this.FPeriodEnd = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodEnd");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			Galbenia.Windows.Controls.Button button1;
			// button1 is not a field; the form keeps no reference to it after this method, and it
			// is fetched only to carry the doSubmit handler.
			button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Ac_BalanceAssistCombinationConditionAction a = (Ac_BalanceAssistCombinationConditionAction)this.Action;
			// Stype gets two subscriptions: SelectorSelected with its own
			// SelectorSelectedEventArgs, and Change as a plain EventHandler.
			this.Stype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(a.StypeSelectorSelected);
			this.Stype.Change += new System.EventHandler(a.doStypeChange);
			this.Fyear.Change += new System.EventHandler(a.doFyearChange);
			// PeriodChange receives changes from both period dropdowns; the sender argument is
			// what identifies which of the two fired.
			this.FPeriodStart.Change += new System.EventHandler(a.PeriodChange);
			this.FPeriodEnd.Change += new System.EventHandler(a.PeriodChange);
			button1.Click += new System.EventHandler(a.doSubmit);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Ac_BalanceAssistCombinationConditionForm"/> class.
		/// </summary>
		public Ac_BalanceAssistCombinationConditionForm() : base() { }
	}

	#endregion << Form Declare >>
}
