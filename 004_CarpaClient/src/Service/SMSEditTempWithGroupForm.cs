/*
 * Binds a template grid and its add, copy, edit, delete, close and search buttons, and routes row
 * double-clicks and five button clicks to SMSEditTempWithGroupAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Service {
	public class SMSEditTempWithGroupForm : Form {
		internal FXGrid grid;
		internal Button btnAddNew;
		internal Button btnCopy;
		internal Button btnEdit;
		internal Button btnDelete;
		internal CloseButton btnClose;
		internal Button btnSearch;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.grid = base.GetControl<FXGrid>("grid");
			this.btnAddNew = base.GetControl<Button>("btnAddNew");
			this.btnCopy = base.GetControl<Button>("btnCopy");
			this.btnEdit = base.GetControl<Button>("btnEdit");
			this.btnDelete = base.GetControl<Button>("btnDelete");
			// btnClose is stored but gets no handler here; it is a CloseButton rather than a plain
			// Button.
			this.btnClose = base.GetControl<CloseButton>("btnClose");
			this.btnSearch = base.GetControl<Button>("btnSearch");
			SMSEditTempWithGroupAction vAction = (SMSEditTempWithGroupAction)this.Action;
			// A row double-click goes to doRowDouble, not doEdit, and the copy button maps to
			// doReplicate.
			this.grid.RowDoubleClick+=vAction.doRowDouble;
			this.btnAddNew.Click+=vAction.doAdd;
			this.btnCopy.Click+=vAction.doReplicate;
			this.btnEdit.Click+=vAction.doEdit;
			this.btnDelete.Click+=vAction.doDelete;
			this.btnSearch.Click+=vAction.doSearch;
		}
	}
}
