/*
 * Wires a small selection dialog to PriceTraceSelAction. It resolves the rad radio list and btnOk,
 * and btnOk's click calls doConfirm. The radio list has no handler here.
 */
namespace CarpaClient.PriceSet
{
	using System;
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Markup;
	using System.Windows.Media.Animation;
	using System.Windows.Resources;
	using System.Windows.Threading;
	using Carpa;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;

	public class PriceTraceSelForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.RadioButtonList rad;
		internal Galbenia.Windows.Controls.Button btnOk;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.rad = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rad");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			// The cast throws InvalidCastException unless the paired action is a
			// PriceTraceSelAction.
			PriceTraceSelAction action = (PriceTraceSelAction)base.Action;
			this.btnOk.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
