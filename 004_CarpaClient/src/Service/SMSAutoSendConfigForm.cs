/*
 * Links an SMS auto-send settings form to SMSAutoSendConfigAction. The grid and close button are
 * stored in fields, and the save button, known only as __button1, calls DoSave.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
	public class SMSAutoSendConfigForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button saveButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // btnClose is a CloseButton and gets no handler in this method.
            btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            SMSAutoSendConfigAction action = (SMSAutoSendConfigAction)Action;
            saveButton.Click += new EventHandler(action.DoSave);
		}
	}
}
