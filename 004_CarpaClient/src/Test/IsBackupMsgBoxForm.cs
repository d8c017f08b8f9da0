/*
 * Casts Action to IsBackupMsgBoxAction and hooks the form's only looked-up control, __button1, to
 * its doConfirm method.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Test
{
	public class IsBackupMsgBoxForm : Galbenia.Windows.Controls.Form
	{
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			Button button = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			IsBackupMsgBoxAction formAction = (IsBackupMsgBoxAction)Action;
			button.Click += formAction.doConfirm;
		}
	}
}
