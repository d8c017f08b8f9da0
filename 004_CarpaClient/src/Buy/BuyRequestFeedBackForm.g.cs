namespace CarpaClient.Buy
{
	public class BuyRequestFeedBackForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.Label lable;
		internal Galbenia.Windows.Controls.TextEdit feedback;
		internal Galbenia.Windows.Controls.XWSelectorEdit etypeid;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			lable = base.GetControl<Galbenia.Windows.Controls.Label>("lable");
			feedback = base.GetControl<Galbenia.Windows.Controls.TextEdit>("feedback");
			etypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeid");
			Galbenia.Windows.Controls.Button l_okButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			BuyRequestFeedBackAction action = ((BuyRequestFeedBackAction)(this.Action));
			l_okButton.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
