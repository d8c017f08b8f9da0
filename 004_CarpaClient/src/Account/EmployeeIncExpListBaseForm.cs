/*
 * Connects the employee commission record list to EmployeeIncExpListBaseAction. Controls are
 * fetched by name into fields, and then handlers are attached for form loading, grid summary
 * loading, pager page changes and four buttons. btnPrint and printPannel are stored but get no
 * handler here, so those fields only give other code in the assembly a typed reference to them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls; 
using CarpaClient.Controls;

namespace CarpaClient.Account 
{
	/// <summary>
    /// 员工提成记录
	/// </summary>
    public class EmployeeIncExpListBaseForm : Form
    {
        #region SubControl reference
        /// <summary>
        /// Hidden fields hold values on the form without showing them, and none of them gets an
        /// event here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.HiddenField dbname;
        internal Galbenia.Windows.Controls.HiddenField atypeTitle;
        internal Galbenia.Windows.Controls.Label cxrq;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.DataPager pgCustomer;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnInput;
        internal Galbenia.Windows.Controls.Button btnLine;

        /// <summary>
        /// Marked DebuggerNonUserCode, so the debugger steps over this wiring; every field stays
        /// null until this method runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.dbname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("dbname");
            this.atypeTitle = this.GetControl<Galbenia.Windows.Controls.HiddenField>("atypeTitle");
            this.cxrq = this.GetControl<Galbenia.Windows.Controls.Label>("cxrq");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.pgCustomer = this.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnPrintAll = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnInput = this.GetControl<Galbenia.Windows.Controls.Button>("btnInput");
            this.btnLine = this.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            EmployeeIncExpListBaseAction action = ((EmployeeIncExpListBaseAction)(this.Action));
            this.Loading+=action.doFormLoading;
            this.grid.SummaryLoaded+=action.doSummaryLoaded;
            this.pgCustomer.PageIndexChanged+=action.doCustomerPageIndexChanged;
            // Only btnPrintAll gets a click handler; btnPrint, also an XWPrintButton, gets none in
            // this method.
            this.btnPrintAll.Click+=action.doFullReportBeforeExecute;
            // btnInput refreshes through the pager handler doGridPagerRefresh rather than through
            // a handler of its own.
            this.btnInput.Click+=action.doGridPagerRefresh;
            this.btnLine.Click+=action.doShowLine;
            @__button1.Click+=action.doExplain;
        }
        #endregion

    }
}
