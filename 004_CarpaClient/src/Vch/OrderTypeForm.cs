/*
 * Wires an order-type dialog: a Change on either radio button goes to its own OrderTypeAction
 * handler, and btnOK goes to doConfirm.
 */
#pragma warning disable 108, 114
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Widgets = Galbenia.Windows.Controls;
#nullable disable
namespace CarpaClient.Vch;

public class OrderTypeForm : Form
{
	internal HiddenField billType;

	internal RadioButton buyRadio;

	internal RadioButton saleRadio;

	internal Button btnOK;

	[DebuggerNonUserCode]
	protected override void InitializeAction()
	{
		// billType is a hidden field with no handler; only the two radios and btnOK are
		// subscribed.
		billType = GetControl<HiddenField>("billType");
		buyRadio = GetControl<RadioButton>("buyRadio");
		saleRadio = GetControl<RadioButton>("saleRadio");
		btnOK = GetControl<Button>("btnOK");
		OrderTypeAction orderTypeAction = (OrderTypeAction)base.Action;
		buyRadio.Change += orderTypeAction.doBuyChange;
		saleRadio.Change += orderTypeAction.doSaleChange;
		btnOK.Click += orderTypeAction.doConfirm;
	}
}
