namespace CarpaClient.Teller
{
	public class Te_CheckBalanceTeWithAcForm : global::Galbenia.Windows.Controls.Form
	{
		internal global::Galbenia.Windows.Controls.DropDownEdit type;

		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
		    this.type = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("type");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
		    global::CarpaClient.Teller.Te_CheckBalanceTeWithAcAction action = (global::CarpaClient.Teller.Te_CheckBalanceTeWithAcAction)this.Action;
			__button1.Click += new global::System.EventHandler(action.DoOk);
		}
		public Te_CheckBalanceTeWithAcForm()
		{
		}
	}
}
