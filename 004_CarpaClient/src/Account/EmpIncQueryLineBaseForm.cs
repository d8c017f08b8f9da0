/*
 * Connects the controls of a query form to the handlers of an EmpIncQueryLineBaseAction.
 * InitializeAction looks each control up by name, keeps the ones other code reaches in internal
 * fields, and subscribes action methods to grid, pager and button events, so every user step on
 * this form ends up in the action. The fields stay null until InitializeAction has run, and row
 * double-click and btnMx both lead to the same detail handler.
 */
namespace CarpaClient.Account
{
    using System;
    using Galbenia.Windows.Controls;

    #region EmpIncQueryLineBaseForm
    public class EmpIncQueryLineBaseForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField orderCol;

        internal Galbenia.Windows.Controls.HiddenField orderType;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.DataPager pgCustomer;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.HSpacer printPannel;

        internal Galbenia.Windows.Controls.Button btnMx;

        /// <summary>
        /// By default a debugger steps over a method with this attribute, but breakpoints inside
        /// the action handlers it wires still stop.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.orderCol = this.GetControl<Galbenia.Windows.Controls.HiddenField>("orderCol");
            this.orderType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("orderType");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.pgCustomer = this.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // The unnamed buttons are held only in locals, so once wired they reach their handlers
            // only as the sender argument.
            Galbenia.Windows.Controls.Button ___button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            Galbenia.Windows.Controls.Button ___button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button ___button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");

            // An explicit cast throws InvalidCastException unless Action holds an
            // EmpIncQueryLineBaseAction, so Action must already be of that type when this runs.
            CarpaClient.Account.EmpIncQueryLineBaseAction thisAction = ((CarpaClient.Account.EmpIncQueryLineBaseAction)(this.Action));
            // Grid double-click and the btnMx click both go to doShowDetail, so that handler
            // cannot assume which control the sender is.
            this.grid.RowDoubleClick += new System.EventHandler(thisAction.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(thisAction.doRowMouseEnter);
            this.grid.SummaryLoaded += new System.EventHandler(thisAction.doSummaryLoaded);
            this.pgCustomer.PageIndexChanged += new System.EventHandler(thisAction.doCustomerPageIndexChanged);
            ___button1.Click += new System.EventHandler(thisAction.doBillSet);
            this.btnMx.Click += new System.EventHandler(thisAction.doShowDetail);
            ___button2.Click += new System.EventHandler(thisAction.doQueryCond);
            ___button3.Click += new System.EventHandler(thisAction.doOrder);
        }

        /// <summary>
        /// Construction does nothing; each control field stays null until InitializeAction assigns
        /// it.
        /// </summary>
        public EmpIncQueryLineBaseForm()
        {
        }
    }
    #endregion
}
