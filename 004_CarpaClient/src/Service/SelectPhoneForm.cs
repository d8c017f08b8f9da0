/*
 * Drives a selection grid with four buttons: query, select-all, clear and confirm, each mapped to
 * a SelectPhoneAction handler. phonelist is a hidden field with no handler of its own.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	public class SelectPhoneForm : Form
	{
		internal HiddenField phonelist;
		internal DropDownEdit searchtype;
		internal XWGrid grid;
		internal Button btnAll;
		internal Button btnClear;
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.phonelist = base.GetControl<HiddenField>("phonelist");
			this.searchtype = base.GetControl<DropDownEdit>("searchtype");
			// __button1 goes to doQuery and __button2 to doOk. Swapping the two name strings would
			// swap the buttons' roles.
			Button button1 = base.GetControl<Button>("__button1");
			this.grid = base.GetControl<XWGrid>("grid");
			this.btnAll = base.GetControl<Button>("btnAll");
			this.btnClear = base.GetControl<Button>("btnClear");
			Button button2 = base.GetControl<Button>("__button2");
			SelectPhoneAction action = (SelectPhoneAction)base.Action;
			button1.Click += new System.EventHandler(action.doQuery);
			this.btnAll.Click += new System.EventHandler(action.doSelAll);
			this.btnClear.Click += new System.EventHandler(action.doClear);
			button2.Click += new System.EventHandler(action.doOk);
		}
	}
}
