/*
 * Binds a condition-entry form's controls to typed fields and routes its single confirm button to
 * the action object. InitializeAction looks up each named control once and stores it in the
 * matching internal field. It then casts the form's Action to J_OrderVchConditionInputAction so
 * that btnOk's Click reaches doConfirm. The other nineteen controls, including the scheme buttons,
 * date editors and drop-downs, are only looked up here and get no handler.
 */
namespace SelneFen.Vch
{
	using Galbenia.Windows.Controls;
	
	
	public class J_OrderVchConditionInputForm : Form
	{
		/// <summary>
		/// Each lookup passes the same string as its field's name, so renaming a control in the
		/// layout means changing the string here too. All lookups come before the cast and wiring,
		/// so btnOk is already assigned when its Click is hooked; moving the subscription above its
		/// lookup would dereference a null field.
		/// </summary>
		protected override void InitializeAction()
		{
            this.bTypeLx = this.GetControl<Galbenia.Windows.Controls.HiddenField>("bTypeLx");
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.pcid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("pcid");
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.startdate1 = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate1");
            this.enddate1 = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate1");
            this.PanalStype = this.GetControl<Galbenia.Windows.Controls.HPanel>("PanalStype");
            this.selectptypecategory = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("selectptypecategory");
            this.ptype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.cid = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("cid");
            this.shzt = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("shzt");
            this.radioname = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("radioname");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			// This is a direct cast. If Action is not a J_OrderVchConditionInputAction it throws
			// InvalidCastException, and btnOk is left with no handler.
			var action = (J_OrderVchConditionInputAction)this.Action;
			this.btnOk.Click += new System.EventHandler(action.doConfirm);
		}
		
		/// <summary>
		/// Hidden fields carry values with no visible editor. Like every field below, they are
		/// internal and hold null until InitializeAction assigns them.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField bTypeLx;
		
		internal Galbenia.Windows.Controls.HiddenField type;
		
		internal Galbenia.Windows.Controls.HiddenField pcid;
		
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		
		internal Galbenia.Windows.Controls.Button delectScheme;
		
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		
		internal Galbenia.Windows.Controls.DateEdit startdate;
		
		internal Galbenia.Windows.Controls.DateEdit enddate;
		
		internal Galbenia.Windows.Controls.DateEdit startdate1;
		
		internal Galbenia.Windows.Controls.DateEdit enddate1;
		
		internal Galbenia.Windows.Controls.HPanel PanalStype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit selectptypecategory;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
		
		internal Galbenia.Windows.Controls.DropDownEdit cid;
		
		internal Galbenia.Windows.Controls.DropDownEdit shzt;
		
		internal Galbenia.Windows.Controls.DropDownEdit radioname;
		
		internal Galbenia.Windows.Controls.Button defaultScheme;
		
		internal Galbenia.Windows.Controls.Button btnOk;
	}
}
