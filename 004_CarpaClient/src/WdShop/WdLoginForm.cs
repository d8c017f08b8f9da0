/*
 * Sends the single button's click on this login form to the action's login handler.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.WdShop
{
	public class WdLoginForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// This is the form's only control looked up by name, and it is not kept in a field.
			Button button1 = GetControl<Button>("__button1");
			WdLoginAction action = (WdLoginAction)Action;
			button1.Click += action.login;
		}
	}
}
