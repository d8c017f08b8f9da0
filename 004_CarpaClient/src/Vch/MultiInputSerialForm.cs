/*
 * Hooks a serial-number entry dialog to MultiInputSerialAction. Fifteen controls are fetched by
 * name into fields, but only three buttons get handlers: upload, help and confirm. The lookups run
 * first because each subscription reads a field set above.
 */
#pragma warning disable 108, 114
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Widgets = Galbenia.Windows.Controls;
#nullable disable
namespace CarpaClient.Vch;

public class MultiInputSerialForm : Form
{
	internal HiddenField SerialCount;

	internal HiddenField IfSerial;

	internal HiddenField BillType;

	internal TextEdit preSerial;

	internal TextEdit extSerial;

	internal TextEdit bgnSerial;

	internal NumberEdit numSerial;

	internal CheckBox stdLeng;

	internal FileUpload SerialFile;

	internal Button btnUpload;

	internal Button btnHelp;

	internal Label SerialNum;

	internal MemoEdit MultText;

	internal RadioButtonList RadioSelect;

	internal Button DoConfirm;

	[DebuggerNonUserCode]
	protected override void InitializeAction()
	{
		// The hidden fields, the text and number boxes, stdLeng, SerialFile, SerialNum, MultText
		// and RadioSelect raise no events into the action from this method.
		SerialCount = GetControl<HiddenField>("SerialCount");
		IfSerial = GetControl<HiddenField>("IfSerial");
		BillType = GetControl<HiddenField>("BillType");
		preSerial = GetControl<TextEdit>("preSerial");
		extSerial = GetControl<TextEdit>("extSerial");
		bgnSerial = GetControl<TextEdit>("bgnSerial");
		numSerial = GetControl<NumberEdit>("numSerial");
		stdLeng = GetControl<CheckBox>("stdLeng");
		SerialFile = GetControl<FileUpload>("SerialFile");
		btnUpload = GetControl<Button>("btnUpload");
		btnHelp = GetControl<Button>("btnHelp");
		SerialNum = GetControl<Label>("SerialNum");
		MultText = GetControl<MemoEdit>("MultText");
		RadioSelect = GetControl<RadioButtonList>("RadioSelect");
		// DoConfirm is a Button field, not a method, despite its name; its Click runs the action's
		// doOk.
		DoConfirm = GetControl<Button>("DoConfirm");
		MultiInputSerialAction multiInputSerialAction = (MultiInputSerialAction)base.Action;
		// doFileUpload is tied to the button, not to SerialFile, which gets no event of its own
		// here.
		btnUpload.Click += multiInputSerialAction.doFileUpload;
		btnHelp.Click += multiInputSerialAction.doShowHelp;
		DoConfirm.Click += multiInputSerialAction.doOk;
	}
}
