/*
 * Casts the form's Action to PosSelectorAction during initialization; no controls are looked up
 * and no events are wired.
 */
namespace CarpaClient.Common
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	
	public class PosSelectorForm : Galbenia.Windows.Controls.Form
	{
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
			var action = (PosSelectorAction)this.Action;
		}
	}
}
