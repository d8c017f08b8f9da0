namespace CarpaClient.Base
{
	
	
	
	public class Ac_BalanceForm : Galbenia.Windows.Controls.Form
	{
		
		
		internal Galbenia.Windows.Controls.TextLabel Stype;

		internal Galbenia.Windows.Controls.XWGrid grid;

		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

		internal Galbenia.Windows.Controls.ReportAction Ac_Balance;
		
		internal Galbenia.Windows.Controls.Button btnGeneralLedger;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			Stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Stype");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			Ac_Balance = base.GetControl<Galbenia.Windows.Controls.ReportAction>("Ac_Balance");
			Galbenia.Windows.Controls.Button l_refreshButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			btnGeneralLedger = base.GetControl<Galbenia.Windows.Controls.Button>("btnGeneralLedger");
			Ac_BalanceAction action = ((Ac_BalanceAction)(this.Action));
			grid.SelectionChanged += new System.EventHandler(action.DoSelect);
			l_refreshButton.Click += new System.EventHandler(action.DoQuery);
			btnGeneralLedger.Click += new System.EventHandler(action.DoGeneralLedger);
		}
	}
}
