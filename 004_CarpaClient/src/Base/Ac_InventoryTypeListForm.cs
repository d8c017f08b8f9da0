/*
 * Connects an inventory type list form to its Ac_InventoryTypeListAction. InitializeAction stores
 * the grid, the print button, the report action and five command buttons in fields by name. It
 * then casts Action and sends each command button's Click, and the grid's row double-click, to the
 * matching action handler. The print button and the report action are stored but get no handlers
 * in this method.
 */
namespace CarpaClient.Base
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	
	public class Ac_InventoryTypeListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction Ac_InventoryTypeList;
		internal Galbenia.Windows.Controls.Button btnAdd;
		internal Galbenia.Windows.Controls.Button btnCopy;
		internal Galbenia.Windows.Controls.Button btnEdit;
		internal Galbenia.Windows.Controls.Button btnDelete;
		internal Galbenia.Windows.Controls.Button btnAdjustAccounts;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.Ac_InventoryTypeList = base.GetControl<Galbenia.Windows.Controls.ReportAction>("Ac_InventoryTypeList");
            this.btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnCopy = base.GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnAdjustAccounts = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdjustAccounts");
            // The cast throws InvalidCastException if Action is any other type, so this form has
            // to be paired with an Ac_InventoryTypeListAction.
            var action = (Ac_InventoryTypeListAction)this.Action;
			// Double-clicking a grid row goes to doView, which is the only handler here that is
			// not tied to a button.
			this.grid.RowDoubleClick += new EventHandler(action.doView);
			this.btnAdd.Click += new EventHandler(action.doAdd);
			this.btnCopy.Click += new EventHandler(action.doCopy);
			this.btnEdit.Click += new EventHandler(action.doEdit);
			this.btnDelete.Click += new EventHandler(action.doDelete);
			this.btnAdjustAccounts.Click += new EventHandler(action.doAdjustAccounts);
		}
	}
}
