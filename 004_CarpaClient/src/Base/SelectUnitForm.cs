/*
 * Binds the unit selection grid and its add, modify and delete buttons, and wires grid Enter
 * presses, double-clicks and a confirm button to SelectUnitAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
	public class SelectUnitForm : Form {
		internal HiddenField unitsid;
		internal HiddenField Ptypeid;
		internal XWGrid grid;
		internal Button Add;
		internal Button Mod;
		internal Button Del;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.unitsid = base.GetControl<HiddenField>("unitsid");
			this.Ptypeid = base.GetControl<HiddenField>("Ptypeid");
			this.grid = base.GetControl<XWGrid>("grid");
			this.Add = base.GetControl<Button>("Add");
			this.Mod = base.GetControl<Button>("Mod");
			this.Del = base.GetControl<Button>("Del");
			// This button is held only in a local, so after this method its Click subscription is
			// the only link to it; both it and a grid double-click run doConfirm.
			Button __button1 = base.GetControl<Button>("__button1");
			SelectUnitAction vAction = (SelectUnitAction)this.Action;
			this.grid.RowEnterPress+=vAction.doEnter;
			this.grid.RowDoubleClick+=vAction.doConfirm;
			this.Add.Click+=vAction.doAdd;
			this.Mod.Click+=vAction.doModifly;
			this.Del.Click+=vAction.doDel;
			__button1.Click+=vAction.doConfirm;
		}
	}
}
