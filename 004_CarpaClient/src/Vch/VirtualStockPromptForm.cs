/*
 * Looks up the grid, an OK button and a close button of a virtual stock prompt form into internal
 * fields and casts Action to VirtualStockPromptAction. No event handlers are attached here.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
	public class VirtualStockPromptForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.OkButton btnOk;
		internal Galbenia.Windows.Controls.CloseButton btnClose;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnOk = base.GetControl<Galbenia.Windows.Controls.OkButton>("btnOk");
			btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			// The cast throws InvalidCastException if Action is any other type.
			VirtualStockPromptAction formAction = (VirtualStockPromptAction)Action;
		}
	}
}
