/*
 * Connects a grid form with an add button and five unnamed buttons to CustomerManagementAction.
 * doFocos runs on the form's Loaded event. doModify is reached both by double-clicking a row and
 * by the first unnamed button. The remaining buttons map to delete, transfer, query and share
 * handlers.
 */
namespace CarpaClient.Crm
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class CustomerManagementForm : Form
    {
        internal HiddenField queryParam;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Button add;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.queryParam = base.GetControl<HiddenField>("queryParam");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.add = base.GetControl<Button>("add");
            Button button = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            Button button5 = base.GetControl<Button>("__button5");
            // The five unnamed buttons are only locals, so this method is the one place their
            // order of ids maps to handlers.
            CustomerManagementAction action = (CustomerManagementAction) base.Action;
            base.Loaded += new EventHandler(action.doFocos);
            this.grid.RowDoubleClick += new EventHandler(action.doModify);
            this.add.Click += new EventHandler(action.doAdd);
            // This is the same handler as the row double-click, so doModify may see either the
            // grid or this button as sender.
            button.Click += new EventHandler(action.doModify);
            button2.Click += new EventHandler(action.doDelete);
            button3.Click += new EventHandler(action.doTransfer);
            button4.Click += new EventHandler(action.doQuery);
            button5.Click += new EventHandler(action.doShared);
        }
    }
}
