/*
 * Fetches two labels, a grid and OK and close buttons by name into fields for the form's
 * ShowTextMsgByGridAction; this method subscribes no events.
 */
namespace CarpaClient.Vch.AlarmOrTips
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class ShowTextMsgByGridForm : Form
	{
		internal Galbenia.Windows.Controls.Label Tip;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Label Tip1;
		internal Galbenia.Windows.Controls.OkButton btnOk;
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.Tip = base.GetControl<Galbenia.Windows.Controls.Label>("Tip");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.Tip1 = base.GetControl<Galbenia.Windows.Controls.Label>("Tip1");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.OkButton>("btnOk");
			this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			// The cast fails with InvalidCastException unless the form's Action is a
			// ShowTextMsgByGridAction.
			ShowTextMsgByGridAction action = ((ShowTextMsgByGridAction)(this.Action));
		}
	}
}
