/*
 * Wires a login form with a name field, a password field and OK and cancel buttons to a
 * CloudLoginAction, attaching a handler only to the OK button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Cloud
{
	public class CloudLoginForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.MangerName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("MangerName");
			this.MangerPassWord = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("MangerPassWord");
			this.OK = this.GetControl<GraspControls.GraspButton>("OK");
			this.Cancel = this.GetControl<GraspControls.GraspCancelButton>("Cancel");
			CloudLoginAction action = (CloudLoginAction)this.Action;
			// Only OK gets a handler here; Cancel is fetched and stored, but none of its events
			// are subscribed in this method.
			this.OK.Click += new System.EventHandler(action.DoOk);
		}

		/// <summary>
		/// These are internal so the action in the same assembly can reach these controls.
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit MangerName;
		internal Galbenia.Windows.Controls.PasswordEdit MangerPassWord;
		internal GraspControls.GraspButton OK;
		internal GraspControls.GraspCancelButton Cancel;
	}
}
