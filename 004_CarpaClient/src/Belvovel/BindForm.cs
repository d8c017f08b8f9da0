/*
 * Looks up the form's password edit and one button by name, then sends that button's click to the
 * BindMerchant handler of the form's BindAction.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Belvovel
{
	public class BindForm : Form
	{
	    [DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
		    this.pwd = base.GetControl<PasswordEdit>("pwd");
		    Button __button1 = base.GetControl<Button>("__button1");
		
			BindAction action = (BindAction)base.Action;
		
		    __button1.Click += new EventHandler(action.BindMerchant);
		}
		
        internal PasswordEdit pwd;
	}
}
