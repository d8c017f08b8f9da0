/*
 * Wires a form with a company name field, a password field and one button to an OnRBindAction,
 * whose DoOK runs on the button's Click; the two fields have no handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.SelveLio
{
	public class OnRBindForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.CompanyName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("CompanyName");
			this.Password = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("Password");
			// This button is kept as a local only, and the Click subscription is its one use.
			GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
			OnRBindAction action = (OnRBindAction)this.Action;
			__graspButton1.Click += new System.EventHandler(action.DoOK);
		}

		internal Galbenia.Windows.Controls.TextEdit CompanyName;
		internal Galbenia.Windows.Controls.PasswordEdit Password;
	}
}
