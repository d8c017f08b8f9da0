/*
 * Binds the form to FixedAssetsInitVerifyNonAcAction by casting Action, which throws
 * InvalidCastException for another type; it looks up no controls and attaches no handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
	public class FixedAssetsInitVerifyNonAcForm : Galbenia.Windows.Controls.Form
	{
        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            FixedAssetsInitVerifyNonAcAction action = (FixedAssetsInitVerifyNonAcAction)Action;
        }
	}
}
