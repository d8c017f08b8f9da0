namespace CarpaClient.Account
{
	public class SortVoucherIdentifierForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.DropDownEdit year;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
		internal Galbenia.Windows.Controls.DropDownEdit dropFrom;
		internal Galbenia.Windows.Controls.DropDownEdit dropTo;
		internal Galbenia.Windows.Controls.XWSelectorEdit accFullName;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			year = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("year");
			stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
			dropFrom = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dropFrom");
			dropTo = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dropTo");
			accFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("accFullName");
			Galbenia.Windows.Controls.Button l_okButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			SortVoucherIdentifierAction action = ((SortVoucherIdentifierAction)(this.Action));
			year.Change += new System.EventHandler(action.doFyearChange);
			Stype.Change += new System.EventHandler(action.DoChangeStype);
			dropFrom.Change += new System.EventHandler(action.doQStarChange);
			dropTo.Change += new System.EventHandler(action.doQEndChange);
			l_okButton.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
