/*
 * Looks up a condition form's two hidden fields, its scheme panel controls, a bill type selector,
 * two date edits, five full-name selector edits, a comment box, a show-empty checkbox and OK and
 * close buttons, then wires them to a BeginningBillQueryConditionAction. The form's own Loaded
 * event is subscribed here, so doFormLoaded runs when loading finishes, after every field has been
 * set. The bill type selector has one handler for its button and another for a selection. The
 * checkbox is handled on both change and data bind, and btnOk triggers doConfirm.
 */
using SelneFen.Base;
namespace CarpaClient.Base {

	#region << Form Declare >>

	/// <summary>
	/// BeginningBillQueryConditionForm
	/// </summary>
	public class BeginningBillQueryConditionForm : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for BeginningBillQueryConditionForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.HiddenField BillTypeListName;
		/// <summary>
		/// The two hidden fields have no visible control and get no handler here.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField BillTypeListType;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.SelectorEdit billTypeName;
		internal Galbenia.Windows.Controls.DateEdit tstartdate;
		internal Galbenia.Windows.Controls.DateEdit tenddate;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit dealbtypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
		internal Galbenia.Windows.Controls.TextEdit comment;
		internal Galbenia.Windows.Controls.CheckBox showempty;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		internal Galbenia.Windows.Controls.Button btnOk;
		internal Galbenia.Windows.Controls.CloseButton btnClose;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.BillTypeListName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillTypeListName");
			this.BillTypeListType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillTypeListType");
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			// billTypeName is a SelectorEdit, not the XWSelectorEdit used by the five full-name
			// selectors below.
			this.billTypeName = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("billTypeName");
			this.tstartdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("tstartdate");
			this.tenddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("tenddate");
			this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.dealbtypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dealbtypeFullName");
			this.btypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
			this.dtypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
			this.etypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
			this.comment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("comment");
			this.showempty = this.GetControl<Galbenia.Windows.Controls.CheckBox>("showempty");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			BeginningBillQueryConditionAction a = (BeginningBillQueryConditionAction)this.Action;
			// Loaded is raised by the form itself; since all lookups above run first, doFormLoaded
			// sees every field already assigned.
			this.Loaded += new System.EventHandler(a.doFormLoaded);
			this.billTypeName.ButtonClick += new System.EventHandler(a.doBillSelect);
			// ButtonClick and SelectorSelected are separate paths: the first runs when the
			// selector's button is pressed, the second when an entry is selected and passes
			// SelectorSelectedEventArgs.
			this.billTypeName.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(a.doBillSelectSelected);
			this.showempty.Change += new System.EventHandler(a.showemptyChange);
			// showemptyChange runs both when the user toggles the checkbox and when data is bound
			// to it, so a bound value reaches the handler as well as a user change.
			this.showempty.DataBind += new System.EventHandler(a.showemptyChange);
			// Only btnOk is subscribed here; btnClose, defaultScheme and the scheme buttons get no
			// handler in this method.
			this.btnOk.Click += new System.EventHandler(a.doConfirm);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BeginningBillQueryConditionForm"/> class.
		/// </summary>
		public BeginningBillQueryConditionForm() : base() { }
	}

	#endregion << Form Declare >>
}
