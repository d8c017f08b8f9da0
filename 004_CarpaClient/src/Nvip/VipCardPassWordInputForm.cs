/*
 * Looks up the password edit and an unnamed button by name, keeping only the password edit in a
 * field, and makes the button's click call doConfirm on the form's VipCardPassWordInputAction.
 */
namespace CarpaClient.Nvip
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class VipCardPassWordInputForm : Form
	{
		internal Galbenia.Windows.Controls.PasswordEdit PWord;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.PWord = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("PWord");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			VipCardPassWordInputAction action = ((VipCardPassWordInputAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
