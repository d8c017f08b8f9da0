namespace CarpaClient.Stock
{
	public class PtypeItemSearchInputForm : global::Galbenia.Windows.Controls.Form
	{
		internal global::Galbenia.Windows.Controls.VPanel schemePanel;
		
		internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
		
		internal global::Galbenia.Windows.Controls.Button saveAsScheme;
		
		internal global::Galbenia.Windows.Controls.Button delectScheme;
		
		internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
		
		internal global::Galbenia.Windows.Controls.HPanel stypePanel;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit ktypeSelector;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit selectitem;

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
			this.stypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.ktypeSelector = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ktypeSelector");
			this.selectitem = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("selectitem");
			this.defaultScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");

		    global::CarpaClient.Stock.PtypeItemSearchInputAction action = (global::CarpaClient.Stock.PtypeItemSearchInputAction)this.Action;
			__button1.Click += new global::System.EventHandler(action.doConfirm);
		}
		public PtypeItemSearchInputForm()
		{
		}
	}
}
