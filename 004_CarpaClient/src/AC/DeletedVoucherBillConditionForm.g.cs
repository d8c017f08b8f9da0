namespace CarpaClient.AC
{
	public class DeletedVoucherBillConditionForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		internal Galbenia.Windows.Controls.Button btnOk;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
			defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			DeletedVoucherBillConditionAction action = ((DeletedVoucherBillConditionAction)(this.Action));
			btnOk.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
