/*
 * Connects a detail form to a StatTypeDetailBaseAction. InitializeAction looks up the hidden
 * userCode, fullName and billType fields, two labels, an RFGrid, a ReportAction and four buttons
 * by name. It then hooks the action into the form's Loading event, into the grid's rendering,
 * double-click and mouse-enter events, and into each button's Click. The data and the behaviour
 * stay in the action.
 */
namespace CarpaClient.Stat
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using System.Windows.Controls.Primitives;

    public class StatTypeDetailBaseForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField userCode;
        internal Galbenia.Windows.Controls.HiddenField fullName;
        internal Galbenia.Windows.Controls.HiddenField billType;
        internal Galbenia.Windows.Controls.Label lblReport;
        internal Galbenia.Windows.Controls.Label lblData;
        /// <summary>
        /// grid is typed as RFGrid, so the GetControl call that fills it must ask for the same
        /// type, and changing one means changing both.
        /// </summary>
        internal RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnRed;
        internal Galbenia.Windows.Controls.Button btnShowBill;
        internal Galbenia.Windows.Controls.Button btnFilter;
        internal Galbenia.Windows.Controls.Button btnBillType;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.userCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");
            this.fullName = base.GetControl<Galbenia.Windows.Controls.HiddenField>("fullName");
            this.billType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.lblData = base.GetControl<Galbenia.Windows.Controls.Label>("lblData");
            this.grid = base.GetControl<RFGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnRed = base.GetControl<Galbenia.Windows.Controls.Button>("btnRed");
            this.btnShowBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
            this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.btnBillType = base.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
            StatTypeDetailBaseAction action = ((StatTypeDetailBaseAction)(this.Action));
            // Loading is subscribed rather than Loaded, so doLoading runs at the loading stage,
            // and only if that stage is raised after this line.
            this.Loading += new EventHandler(action.doLoading);
            // RowRendering hands DataGridRowRenderingEventArgs to doRowRendering as the grid
            // renders rows.
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            // doShowBill is shared by the row double-click and btnShowBill, so its sender may be
            // the grid or the button.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.btnRed.Click += new EventHandler(action.doRed);
            this.btnShowBill.Click += new EventHandler(action.doShowBill);
            this.btnFilter.Click += new EventHandler(action.doFilter);
            this.btnBillType.Click += new EventHandler(action.doBillType);
        }
    }
}
