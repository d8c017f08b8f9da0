/*
 * Wires a delay-alert settings dialog: the day and date radio buttons and a confirm button are
 * hooked to DelayAlertSetAction, while delayDay and delayDate are only looked up.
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

public class DelayAlertSetForm : Form
{
	internal RadioButton dayRadio;

	internal NumberEdit delayDay;

	internal RadioButton dateRadio;

	internal DateEdit delayDate;

	[DebuggerNonUserCode]
	protected override void InitializeAction()
	{
		dayRadio = GetControl<RadioButton>("dayRadio");
		delayDay = GetControl<NumberEdit>("delayDay");
		dateRadio = GetControl<RadioButton>("dateRadio");
		delayDate = GetControl<DateEdit>("delayDate");
		// The confirm button goes into a local rather than a field, so after this method its Click
		// subscription is the only link to it.
		Button button = GetControl<Button>("__button1");
		DelayAlertSetAction delayAlertSetAction = (DelayAlertSetAction)base.Action;
		dayRadio.Click += delayAlertSetAction.doChangeDay;
		dateRadio.Click += delayAlertSetAction.doChangeDate;
		button.Click += delayAlertSetAction.doConfirm;
	}
}
