/*
 * Wires the intermediate bank record list: row mouse-enter and double-click on the grid, and the
 * add, edit and delete buttons, go to Te_BankListAction. The title label, report action and print
 * spacer are only stored. Double-click and btnEdit open the same edit form, but only double-click
 * marks the row Changed first.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives; 


namespace CarpaClient.Base
{
    public class Te_BankListForm : global::Galbenia.Windows.Controls.Form
    {
        internal Label lblTitle;
        internal XWGrid grid;
        internal ReportAction Te_BankList;
        internal HSpacer printPannel;
        internal Button btnAddNew;
        internal Button btnEdit;
        internal Button btnDelete;


        protected override void InitializeAction()
        {
            this.lblTitle = GetControl<Label>("lblTitle");
            this.grid = GetControl<XWGrid>("grid");
            this.Te_BankList = GetControl<ReportAction>("Te_BankList");
            this.printPannel = GetControl<HSpacer>("printPannel");
            this.btnAddNew = GetControl<Button>("btnAddNew");
            this.btnEdit = GetControl<Button>("btnEdit");
            this.btnDelete = GetControl<Button>("btnDelete");
            Te_BankListAction action =
                (Te_BankListAction)Action;
            // Each RowMouseEnter reruns the action's filter-change step.
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new System.EventHandler(action.RowDoubleClick);
            this.btnAddNew.Click += new System.EventHandler(action.doAdd);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
        }
    }
} 
