/*
 * Binds the cash and bank report form to CashBankCombLineAction. Labels, the grid, a customer
 * pager, two print buttons with their report actions and a detail button are fetched into fields.
 * The action then receives the grid's summary load and row double-clicks, pager page changes, the
 * print-all button and btnMx.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;
using Visifire.Charts;

namespace CarpaClient.Account
{
    public class CashBankCombLineForm : Form
    {
        internal Label titlelog;
        internal TextLabel txtStartDate;
        internal TextLabel txtEndDate;
        internal TextLabel sfullname;
        internal TextLabel CidName;
        internal XWGrid grid;
        internal DataPager pgCustomer;
        internal XWPrintButton btnPrint;
        internal ReportAction tReport;
        /// <summary>
        /// btnPrintAll is the only print button given a Click handler here,
        /// doFullReportBeforeExecute; btnPrint and both ReportAction fields get none in this
        /// method.
        /// </summary>
        internal XWPrintButton btnPrintAll;
        internal ReportAction tAllReport;
        internal HSpacer printPannel;
        internal Button btnMx;

        protected override void InitializeAction()
        {
            titlelog = this.GetControl<Label>("titlelog");
            txtStartDate = this.GetControl<TextLabel>("txtStartDate");
            txtEndDate = this.GetControl<TextLabel>("txtEndDate");
            sfullname = this.GetControl<TextLabel>("sfullname");
            CidName = this.GetControl<TextLabel>("CidName");
            grid = this.GetControl<XWGrid>("grid");
            pgCustomer = this.GetControl<DataPager>("pgCustomer");
            btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            tReport = this.GetControl<ReportAction>("tReport");
            btnPrintAll = this.GetControl<XWPrintButton>("btnPrintAll");
            tAllReport = this.GetControl<ReportAction>("tAllReport");
            printPannel = this.GetControl<HSpacer>("printPannel");
            btnMx = this.GetControl<Button>("btnMx");
            CashBankCombLineAction action = (CashBankCombLineAction)Action;

            // SummaryLoaded goes to doSummaryLoaded, separate from the row events subscribed next.
            this.grid.SummaryLoaded += action.doSummaryLoaded;
            this.grid.RowDoubleClick += action.doShowDetail;
            // Page changes on pgCustomer go to doCustomerPageIndexChanged, apart from the grid's
            // own events.
            this.pgCustomer.PageIndexChanged += action.doCustomerPageIndexChanged;
            this.btnPrintAll.Click += action.doFullReportBeforeExecute;
            // btnMx reuses doShowDetail, the handler already bound to grid row double-clicks.
            this.btnMx.Click += action.doShowDetail;

        }
    }
}
