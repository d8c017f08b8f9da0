namespace CarpaClient.Base
{
	public class AssetsCheckForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.RadioButton all;
		internal Galbenia.Windows.Controls.RadioButton wait;
		internal Galbenia.Windows.Controls.RadioButton check;
		internal Galbenia.Windows.Controls.RadioButton handle;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			all = base.GetControl<Galbenia.Windows.Controls.RadioButton>("all");
			wait = base.GetControl<Galbenia.Windows.Controls.RadioButton>("wait");
			check = base.GetControl<Galbenia.Windows.Controls.RadioButton>("check");
			handle = base.GetControl<Galbenia.Windows.Controls.RadioButton>("handle");
			defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			Galbenia.Windows.Controls.Button l_okButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			AssetsCheckAction action = ((AssetsCheckAction)(this.Action));
			l_okButton.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
