/*
 * Sets up an account list screen made of a tree, a grid and a row of command buttons, with all of
 * its behaviour handled by Ac_AccountListAction. A tree selection change, a grid row double-click,
 * grid row rendering and the click of each command button go to their own action handler. Only the
 * print button and the printGrid report action are stored without a subscription.
 */
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using System;
using System.Windows;

namespace CarpaClient.Base
{
    public class Ac_AccountListForm : Form
    {
        internal TreeView tree1;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction printGrid;
        internal Button btnAddNew;
        internal Button btnCopy;
        internal Button btnEdit;
        internal Button btnCatetory;
        internal Button btnDelete;
        internal Button btnStart;
        internal Button btnStop;
        internal Button btnShowStopped;
        internal Button btnAssistItemsChange;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.tree1 = this.GetControl<TreeView>("tree1");

            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printGrid = this.GetControl<ReportAction>("printGrid");
            this.btnAddNew = this.GetControl<Button>("btnAddNew");
            this.btnCopy = this.GetControl<Button>("btnCopy");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            this.btnCatetory = this.GetControl<Button>("btnCatetory");
            this.btnDelete = this.GetControl<Button>("btnDelete");
            this.btnStart = this.GetControl<Button>("btnStart");
            this.btnStop = this.GetControl<Button>("btnStop");
            this.btnShowStopped = this.GetControl<Button>("btnShowStopped");
            this.btnAssistItemsChange = this.GetControl<Button>("btnAssistItemsChange");
            // Every control is resolved before this cast, so an Action of the wrong type fails
            // only after the fields exist and before any handler is attached.
            Ac_AccountListAction formAction = (Ac_AccountListAction)this.Action;
            tree1.SelectionChanged += formAction.doshowaccount;
            // A double-click on a row goes to OnRowDoubleClick, while btnEdit goes to doEdit, so
            // the action has two separate entry points for acting on a row.
            grid.RowDoubleClick += formAction.OnRowDoubleClick;
            grid.RowRendering += formAction.doRending;
            btnAddNew.Click += formAction.doAdd;
            // btnCopy is bound to doReplicate, not to a handler named after the button.
            btnCopy.Click += formAction.doReplicate;
            btnEdit.Click += formAction.doEdit;
            btnCatetory.Click += formAction.doCategory;
            btnDelete.Click += formAction.doDelete;
            btnStart.Click += formAction.doStart;
            btnStop.Click += formAction.doStop;
            btnShowStopped.Click += formAction.doShowStopped;
            btnAssistItemsChange.Click += formAction.doAssistItemsChange;
        }
    }
}
