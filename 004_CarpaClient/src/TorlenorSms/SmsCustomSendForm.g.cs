namespace CarpaClient.TorlenorSms
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class SmsCustomSendForm : Form
	{
		internal Galbenia.Windows.Controls.MemoEdit content;
		internal Galbenia.Windows.Controls.Button btnOk;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.content = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("content");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			SmsCustomSendAction action = ((SmsCustomSendAction)(this.Action));
			this.btnOk.Click += new System.EventHandler(action.doSend);
		}
	}
}
