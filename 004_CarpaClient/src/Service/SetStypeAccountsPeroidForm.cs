/*
 * Binds the form to SetStypeAccountsPeroidAction by casting Action, which throws
 * InvalidCastException for another type; it looks up no controls and wires no events.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
	public class SetStypeAccountsPeroidForm : Galbenia.Windows.Controls.Form
	{
        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            SetStypeAccountsPeroidAction action = (SetStypeAccountsPeroidAction)Action;
		}
	}
}
