namespace CarpaClient.Account
{
	public class AcParamsForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.HiddenField FundAccountIsRedSave1;
		internal Galbenia.Windows.Controls.PageControl tab;
		internal Galbenia.Windows.Controls.CheckBox FinanceIsRed;
		internal Galbenia.Windows.Controls.DropDownEdit ddlFinanceIsRedSaveType;
		internal Galbenia.Windows.Controls.CheckBox tejournal;
		internal Galbenia.Windows.Controls.CheckBox tevouchertojournal;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			FundAccountIsRedSave1 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("FundAccountIsRedSave1");
			tab = base.GetControl<Galbenia.Windows.Controls.PageControl>("tab");
			FinanceIsRed = base.GetControl<Galbenia.Windows.Controls.CheckBox>("FinanceIsRed");
			ddlFinanceIsRedSaveType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlFinanceIsRedSaveType");
			tejournal = base.GetControl<Galbenia.Windows.Controls.CheckBox>("tejournal");
			tevouchertojournal = base.GetControl<Galbenia.Windows.Controls.CheckBox>("tevouchertojournal");
			Galbenia.Windows.Controls.Button l_okButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			AcParamsAction action = ((AcParamsAction)(this.Action));
			FinanceIsRed.Change += new System.EventHandler(action.doFinanceIsRedChange);
			ddlFinanceIsRedSaveType.Change += new System.EventHandler(action.doFinanceIsRedChange);
			tejournal.Change += new System.EventHandler(action.ChangeTeJournal);
			tevouchertojournal.Click += new System.EventHandler(action.OnClick);
			l_okButton.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
