/*
 * Wires a grid of records to an EmployeeSyncAction. The grid's RowRendering runs showblue, a
 * change in the selection column runs SelectChange, and the sync and delete buttons call doSync
 * and doDelete.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.WdShop
{	
	 public class EmployeeSyncForm : Form
    {
        internal Label typePath;
        internal XWGrid grid;
        internal Button btnSync;
        internal Button btnDelete;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            typePath = GetControl<Label>("typePath");
            grid = GetControl<XWGrid>("grid");
            // The selection column is looked up only to attach SelectChange and is not kept in a
            // field.
            MultiSelectColumn selectColumn = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnSync = GetControl<Button>("btnSync");
            btnDelete = GetControl<Button>("btnDelete");

            EmployeeSyncAction action = (EmployeeSyncAction)this.Action;
            grid.RowRendering += action.showblue;
            selectColumn.Change += action.SelectChange;
            btnSync.Click += action.doSync;
            btnDelete.Click += action.doDelete;
        }
	}	    
}
