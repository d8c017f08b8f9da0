/*
 * Wires a list form to AliPayAction: the grid and the add, modify and delete buttons are kept in
 * fields, and each button's click goes to a matching action handler. A row double-click calls
 * doRowDbClick, and mouse-enter on a row calls doRowMouseEnter.
 */
using CarpaClient.Service;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;


namespace SelneFen.Service
{
    public class AliPayForm : Form
    {
        internal XWGrid grid;
        
        internal Button btnAddNew;
        
        internal Button btnModify;
        
        internal Button btnDelete;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnAddNew = base.GetControl<Button>("btnAddNew");
            this.btnModify = base.GetControl<Button>("btnModify");
            this.btnDelete = base.GetControl<Button>("btnDelete");
            AliPayAction __act;
            // If Action is not an AliPayAction, this cast throws, and none of the five
            // subscriptions below are made.
            __act = ((AliPayAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(__act.doRowDbClick);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__act.doRowMouseEnter);
            this.btnAddNew.Click += new System.EventHandler(__act.doAdd);
            this.btnModify.Click += new System.EventHandler(__act.doModify);
            this.btnDelete.Click += new System.EventHandler(__act.doDelete);
        }
    }
}
