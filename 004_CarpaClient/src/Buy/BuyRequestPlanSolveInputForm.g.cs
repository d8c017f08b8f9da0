namespace CarpaClient.Buy
{
	public class BuyRequestPlanSolveInputForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.HiddenField pcid;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.DateEdit requeststartdate;
		internal Galbenia.Windows.Controls.DateEdit requestenddate;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit selectptypecategory;
		internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
		internal Galbenia.Windows.Controls.DropDownEdit shzt;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			pcid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("pcid");
			schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			requeststartdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("requeststartdate");
			requestenddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("requestenddate");
			stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			selectptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("selectptypecategory");
			ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
			shzt = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("shzt");
			defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			Galbenia.Windows.Controls.Button l_okButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			BuyRequestPlanSolveInputAction action = ((BuyRequestPlanSolveInputAction)(this.Action));
			l_okButton.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
