/*
 * Binding form with a company-name box, a user-name box and a password box. It hooks
 * WMSBindAction.doFormLoaded to the form's own Loaded event. It also sends two unnamed buttons to
 * DoLogin and ReSetLoginInfo.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.WMS
{
	public class WMSBindForm : Form
	{

		internal Galbenia.Windows.Controls.TextEdit txtCompanyName;
		internal Galbenia.Windows.Controls.TextEdit txtUserName;
		internal Galbenia.Windows.Controls.PasswordEdit txtPass;

		protected override void InitializeAction()
		{
			this.txtCompanyName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtCompanyName");
			this.txtUserName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtUserName");
			// txtPass is a PasswordEdit, unlike the two TextEdit fields; none of the three inputs
			// gets a handler here.
			this.txtPass = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("txtPass");
			// __button1 and __button2 are locals, so their roles come only from the handlers
			// attached below.
			Galbenia.Windows.Controls.Button button = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			WMSBindAction strongAction = (WMSBindAction)this.Action;
			// Loaded is subscribed inside InitializeAction, so doFormLoaded runs only if Loaded
			// fires after this method returns.
			this.Loaded += strongAction.doFormLoaded;
			button.Click += strongAction.DoLogin;
			button2.Click += strongAction.ReSetLoginInfo;
		}
	}
}
