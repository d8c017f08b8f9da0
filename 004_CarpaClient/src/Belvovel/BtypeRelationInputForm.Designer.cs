namespace CarpaClient.Belvovel
{
	public class BtypeRelationInputForm : global::Galbenia.Windows.Controls.Form
	{
		internal global::Galbenia.Windows.Controls.VPanel schemePanel;
		
		internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
		
		internal global::Galbenia.Windows.Controls.Button saveAsScheme;
		
		internal global::Galbenia.Windows.Controls.Button delectScheme;
		
		internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
		
	    internal Galbenia.Windows.Controls.RadioButtonList isrelation;


		internal global::Galbenia.Windows.Controls.Button defaultScheme;

		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
		    this.schemePanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = base.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = base.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
		    this.isrelation = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("isrelation");
			this.defaultScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");

		    global::CarpaClient.Belvovel.BtypeRelationInputAction action = (global::CarpaClient.Belvovel.BtypeRelationInputAction)this.Action;
			__button1.Click += new global::System.EventHandler(action.doConfirm);
		}
		public BtypeRelationInputForm()
		{
		}
	}
}
