/*
 * Connects an RFGrid, print controls and command buttons to a BorrowLendBillDetailAction. The grid
 * reports double-click, mouse-enter, data-bind and row-rendering events to the action, and five
 * unnamed buttons plus btnedit, btndel and btnRed call refresh, query, show, copy, modify, delete
 * and red handlers.
 */
namespace CarpaClient.LendBorrow
{
    using System;
    using Galbenia.Windows.Controls;

    #region BorrowLendBillDetailForm
    public class BorrowLendBillDetailForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// This grid field is a CarpaClient.Controls.RFGrid and is fetched with the same type
        /// argument below, so the declaration and the lookup must change together.
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.HSpacer printPannel;

        internal Galbenia.Windows.Controls.Button btnedit;

        internal Galbenia.Windows.Controls.Button btndel;

        internal Galbenia.Windows.Controls.Button btnRed;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // The five unnamed buttons are kept only in locals, so once wired they reach their
            // handlers only as the sender.
            Galbenia.Windows.Controls.Button ___button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button ___button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button ___button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button ___button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button ___button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            this.btnedit = this.GetControl<Galbenia.Windows.Controls.Button>("btnedit");
            this.btndel = this.GetControl<Galbenia.Windows.Controls.Button>("btndel");
            this.btnRed = this.GetControl<Galbenia.Windows.Controls.Button>("btnRed");

            // The explicit cast throws InvalidCastException unless Action is a
            // BorrowLendBillDetailAction, so that type must be set before this runs.
            CarpaClient.LendBorrow.BorrowLendBillDetailAction thisAction = ((CarpaClient.LendBorrow.BorrowLendBillDetailAction)(this.Action));
            // doShowBill is reached by a row double-click and by ___button3, so it cannot assume
            // the sender is the grid.
            this.grid.RowDoubleClick += new System.EventHandler(thisAction.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(thisAction.doRowMouseEnter);
            this.grid.AfterDataBind += new System.EventHandler(thisAction.doAfterDataBind);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(thisAction.doRowRendering);
            ___button1.Click += new System.EventHandler(thisAction.doGridPagerRefresh);
            ___button2.Click += new System.EventHandler(thisAction.doQuery);
            ___button3.Click += new System.EventHandler(thisAction.doShowBill);
            ___button4.Click += new System.EventHandler(thisAction.doCopy);
            ___button5.Click += new System.EventHandler(thisAction.doCopyOtherBill);
            this.btnedit.Click += new System.EventHandler(thisAction.doModify);
            this.btndel.Click += new System.EventHandler(thisAction.doDelete);
            this.btnRed.Click += new System.EventHandler(thisAction.doRed);
        }

        /// <summary>
        /// Construction does nothing; the control fields are null until InitializeAction assigns
        /// them.
        /// </summary>
        public BorrowLendBillDetailForm()
        {
        }
    }
    #endregion
}
