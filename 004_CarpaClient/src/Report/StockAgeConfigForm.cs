/*
 * Binds an editable grid, a number column inside it and three buttons, then sends the form's
 * closing and the grid's row, key, edit and column events to StockAgeConfigAction. Several of
 * these events carry CancelEventArgs, which lets the handlers ask to stop the close, the Enter-key
 * action or the row deletion. System.ComponentModel is imported for that type.
 */
#pragma warning disable 1591

namespace CarpaClient.Report
{
	using System;
	using System.Diagnostics;
	using System.ComponentModel;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class StockAgeConfigForm : Form
	{
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		internal Button addbtn;
		internal Button confirmbtn;
		internal Button deleted;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			// The number column is looked up by its own name; its Change event goes to
			// OnTextChanged.
			global::Galbenia.Windows.Controls.XWNumberColumn __xWNumberColumn1 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
			this.addbtn = base.GetControl<Button>("addbtn");
			this.confirmbtn = base.GetControl<Button>("confirmbtn");
			this.deleted = base.GetControl<Button>("deleted");
		    StockAgeConfigAction formAction = (StockAgeConfigAction)base.Action;
			// Closing is the form's own event, so the form itself is the source that is subscribed
			// here.
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(formAction.FormClosing);
			this.grid.RowEnterPress += new System.EventHandler<CancelEventArgs>(formAction.RowEnterClick);
			// SelectedRowDeleting also passes CancelEventArgs, so RowDeleting can ask to stop the
			// deletion.
			this.grid.SelectedRowDeleting += new System.EventHandler<CancelEventArgs>(formAction.RowDeleting);
			this.grid.RowKeyDown += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowKeyDownEventArgs>(formAction.KeyDown);
			// BeforeEditing runs as each cell edit starts and receives
			// DataGridCellBeginEditEventArgs.
			this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(formAction.BeforeEditing);
			__xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(formAction.OnTextChanged);
			// The add, confirm and delete buttons are kept in fields and each is wired to its own
			// handler.
			this.addbtn.Click += new System.EventHandler(formAction.AddClick);
			this.confirmbtn.Click += new System.EventHandler(formAction.ConfirmClick);
			this.deleted.Click += new System.EventHandler(formAction.DeletedClick);
        }
	}
}
#pragma warning restore 1591
