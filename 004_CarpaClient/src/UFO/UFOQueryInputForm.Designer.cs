namespace CarpaClient.UFO
{
	public class UFOQueryInputForm : global::Galbenia.Windows.Controls.Form
	{
		internal global::Galbenia.Windows.Controls.VPanel schemePanel;
		
		internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
		
		internal global::Galbenia.Windows.Controls.Button saveAsScheme;
		
		internal global::Galbenia.Windows.Controls.Button delectScheme;
		
		internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
		
		internal global::Galbenia.Windows.Controls.HPanel stypePanel;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit Stype;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit Department;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit Fyear;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit FPeriod;

		internal global::Galbenia.Windows.Controls.Button defaultScheme;

		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
		    this.schemePanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = base.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = base.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.stypePanel = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.Stype = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
			this.Department = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			this.Fyear = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("Fyear");
			this.FPeriod = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("FPeriod");
			this.defaultScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");

		    global::CarpaClient.UFO.UFOQueryInputAction action = (global::CarpaClient.UFO.UFOQueryInputAction)this.Action;
			this.Stype.Change += new global::System.EventHandler(action.doStypeChange);
			this.Fyear.Change += new System.EventHandler(action.doFyearChange);
			__button1.Click += new global::System.EventHandler(action.doConfirm);
		}
		public UFOQueryInputForm()
		{
		}
	}
}
