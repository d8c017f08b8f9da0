/*
 * Connects the controls of a grid form to an EmployeeLiftBaseAction. InitializeAction finds each
 * control by name, keeps the hidden billType field, the grid, the print controls and btnBillType
 * in internal fields, and subscribes the action's handlers to the grid and button events.
 */
namespace CarpaClient.Stat
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using System.Windows.Controls.Primitives;

    public class EmployeeLiftBaseForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField billType;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnBillType;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.billType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // __button1 and __button2 live only as locals, and their Click subscriptions are what
            // tie them to the action.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnBillType = base.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            EmployeeLiftBaseAction action = ((EmployeeLiftBaseAction)(this.Action));
            // doLiftMx is reached from both a row double-click and __button2, so its sender can be
            // the grid or the button.
            this.grid.RowDoubleClick += new EventHandler(action.doLiftMx);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doMouseEnter);
            __button1.Click += new EventHandler(action.doInput);
            this.btnBillType.Click += new EventHandler(action.doBillType);
            __button2.Click += new EventHandler(action.doLiftMx);
        }
    }
}
