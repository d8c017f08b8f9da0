/*
 * Binds the area query result grid and its view, edit and delete buttons, then routes four grid
 * events and three button clicks to AreaQueryResultAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
	public class AreaQueryResultForm : Form {
		internal HiddenField enableEdit;
		internal HiddenField parid;
		internal XWGrid grid;
		internal Button btnView;
		internal Button btnEdit;
		internal Button btnDelete;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.enableEdit = base.GetControl<HiddenField>("enableEdit");
			this.parid = base.GetControl<HiddenField>("parid");
			this.grid = base.GetControl<XWGrid>("grid");
			this.btnView = base.GetControl<Button>("btnView");
			this.btnEdit = base.GetControl<Button>("btnEdit");
			this.btnDelete = base.GetControl<Button>("btnDelete");
			AreaQueryResultAction vAction = (AreaQueryResultAction)this.Action;
			// The four grid subscriptions are independent of the button ones, so reordering these
			// += lines does not change which handler runs for which event.
			this.grid.GetRowNo+=vAction.doGetNoRows;
			this.grid.RowMouseEnter+=vAction.doRowMouseEnter;
			this.grid.RowDoubleClick+=vAction.doRowDbClick;
			this.grid.RowRendering+=vAction.doRending;
			this.btnView.Click+=vAction.doView;
			this.btnEdit.Click+=vAction.doEdit;
			this.btnDelete.Click+=vAction.doDelete;
		}
	}
}
