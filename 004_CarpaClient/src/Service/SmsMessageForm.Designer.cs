namespace CarpaClient.Service
{
	using System;
	using CarpaClient.Service;
	using Galbenia.Windows.Controls;
	public class SmsMessageForm : Galbenia.Windows.Controls.Form
	{
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			CarpaClient.Service.SmsMessageAction action = ((CarpaClient.Service.SmsMessageAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
