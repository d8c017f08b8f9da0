/*
 * Wires a tax information edit form: it stores its text, drop-down and memo controls, and sends
 * the form's Loaded event, changes to FullName and the OK click to a TaxInfoEditAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Base
{
	public class TaxInfoEditForm : Form
	{
		internal TabPage  nbase;
		internal VPanel  baseinfo;
		internal TextEdit  UserCode;
		internal TextEdit  FullName;
		internal DropDownEdit  TaxType;
		internal TextEdit  PyCode;
		internal MemoEdit  edComment;
		internal XWPrintButton  print;
		internal HSpacer  printPannel;
		internal Button  btnOk;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.nbase = this.GetControl<TabPage>("nbase");
			this.baseinfo = this.GetControl<VPanel>("baseinfo");
			this.UserCode = this.GetControl<TextEdit>("UserCode");
			this.FullName = this.GetControl<TextEdit>("FullName");
			this.TaxType = this.GetControl<DropDownEdit>("TaxType");
			this.PyCode = this.GetControl<TextEdit>("PyCode");
			this.edComment = this.GetControl<MemoEdit>("edComment");
			this.print = this.GetControl<XWPrintButton>("print");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			this.btnOk = this.GetControl<Button>("btnOk");

			TaxInfoEditAction act = (TaxInfoEditAction)this.Action;
			this.Loaded				+= act.doLoaded;
			// Only FullName has a change handler here; the other edits are bound to fields but get
			// no events in this method.
			this.FullName.Change	+= act.ChangePyCode;
			this.btnOk.Click		+= act.doOk;
		}

		public TaxInfoEditForm()
		{
		}
	}

}
