namespace CarpaClient.TorlenorSms
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class SmsAccountForm : Form
	{
		internal Galbenia.Windows.Controls.DropDownEdit SMSCompany;
		internal Galbenia.Windows.Controls.TextEdit SMSUserName;
		internal Galbenia.Windows.Controls.PasswordEdit SMSUserPassword;
		internal Galbenia.Windows.Controls.PasswordEdit SMSAppKey;
		internal Galbenia.Windows.Controls.Label lblUserName;
		internal Galbenia.Windows.Controls.Label lblSends;
		internal Galbenia.Windows.Controls.Label lblBalance;
		internal Galbenia.Windows.Controls.LinkButton lblurl;
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.SMSCompany = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SMSCompany");
			this.SMSUserName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("SMSUserName");
			this.SMSUserPassword = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("SMSUserPassword");
			this.SMSAppKey = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("SMSAppKey");
			this.lblUserName = base.GetControl<Galbenia.Windows.Controls.Label>("lblUserName");
			this.lblSends = base.GetControl<Galbenia.Windows.Controls.Label>("lblSends");
			this.lblBalance = base.GetControl<Galbenia.Windows.Controls.Label>("lblBalance");
			this.lblurl = base.GetControl<Galbenia.Windows.Controls.LinkButton>("lblurl");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			SmsAccountAction action = ((SmsAccountAction)(this.Action));
			__button1.Click += new System.EventHandler(action.btnTest);
			__button2.Click += new System.EventHandler(action.btnSave);
			__button3.Click += new System.EventHandler(action.btnRefesh);
		}
	}
}
