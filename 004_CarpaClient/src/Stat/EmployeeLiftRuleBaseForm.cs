/*
 * Wires a grid form to an EmployeeLiftRuleBaseAction. InitializeAction resolves the grid, the
 * print controls, five locally held buttons and HideBill by name, then subscribes the action's
 * handlers. The handlers named doAddBill, doEditBill, doDelBill and doHideBill all sit in the
 * action, and only the mapping from control to handler is defined here.
 */
namespace CarpaClient.Stat
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using System.Windows.Controls.Primitives;

    public class EmployeeLiftRuleBaseForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button HideBill;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button __button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            this.HideBill = base.GetControl<Galbenia.Windows.Controls.Button>("HideBill");
            // The cast throws InvalidCastException when Action is of another type, and no
            // subscription below is made.
            EmployeeLiftRuleBaseAction action = ((EmployeeLiftRuleBaseAction)(this.Action));
            // doShowBill is subscribed twice, to the row double-click and to __button3, so either
            // the grid or that button can arrive as sender.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doMouseEnter);
            __button1.Click += new EventHandler(action.doInput);
            __button2.Click += new EventHandler(action.doAddBill);
            __button3.Click += new EventHandler(action.doShowBill);
            __button4.Click += new EventHandler(action.doEditBill);
            __button5.Click += new EventHandler(action.doDelBill);
            // HideBill is the only command button stored in a field, while the five others are
            // reachable only through their handlers.
            this.HideBill.Click += new EventHandler(action.doHideBill);
        }
    }
}
