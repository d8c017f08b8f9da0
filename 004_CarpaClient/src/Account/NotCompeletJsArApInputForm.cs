/*
 * Stores a scheme panel with its grid and buttons, start and end date edits, a stype panel, a
 * currency dropdown, two radio buttons and a default and an OK button in internal fields. Control
 * then passes to a NotCompeletJsArApInputAction. Of all these controls, only btnOk gets a handler
 * here: its click calls doConfirm, and every other control is just stored.
 */
namespace CarpaClient.Account {

	#region << Form Declare >>

	/// <summary>
	/// NotCompeletJsArApInputForm
	/// </summary>
	public class NotCompeletJsArApInputForm : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for NotCompeletJsArApInputForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.Label repLabel;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		/// <summary>
		/// The save-as, delete, show and default scheme buttons get no Click handler in this
		/// method.
		/// </summary>
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.DropDownEdit accurrency;
		/// <summary>
		/// sk and fk get no Change handler here, so switching between them raises nothing through
		/// this form's wiring.
		/// </summary>
		internal Galbenia.Windows.Controls.RadioButton sk;
		internal Galbenia.Windows.Controls.RadioButton fk;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		internal Galbenia.Windows.Controls.Button btnOk;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.repLabel = this.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.accurrency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("accurrency");
			this.sk = this.GetControl<Galbenia.Windows.Controls.RadioButton>("sk");
			this.fk = this.GetControl<Galbenia.Windows.Controls.RadioButton>("fk");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			// If Action is not a NotCompeletJsArApInputAction, the cast throws and btnOk stays
			// unwired.
			NotCompeletJsArApInputAction a = (NotCompeletJsArApInputAction)this.Action;
			// doConfirm is the only handler this form attaches, so confirming is the single point
			// where the action is called from here.
			this.btnOk.Click += new System.EventHandler(a.doConfirm);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="NotCompeletJsArApInputForm"/> class.
		/// </summary>
		public NotCompeletJsArApInputForm() : base() { }
	}

	#endregion << Form Declare >>
}
