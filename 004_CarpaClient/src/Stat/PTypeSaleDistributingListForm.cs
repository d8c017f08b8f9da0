/*
 * Connects the controls of a paged product sales distribution report to
 * PTypeSaleDistributingListAction. Form loading, the unit drop-down, grid summary loading,
 * non-next-layer double-clicks, row hover, pager page changes and several buttons each go to an
 * action method. Two print buttons sit beside the ReportAction controls tReport and tAllReport.
 * Only btnPrintAll gets a click handler here, doFullReportBeforeExecute, while btnPrint and the
 * previous and next layer buttons are fetched without one.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
    public class PTypeSaleDistributingListForm : Form
    {
        internal Label lblReport;
        internal HPanel HPanel;
        internal Label lblStartDate;
        internal Label lblendDate;
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal DataPager pgCustomer;
        internal XWPrintButton btnPrint;
        internal ReportAction tReport;
        internal XWPrintButton btnPrintAll;
        internal ReportAction tAllReport;
        internal HSpacer printPannel;
        internal Button btnInput;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnLine;
        internal Button btnMx;
        internal Button btnorderby;

        protected override void InitializeAction()
        {
            lblReport = GetControl<Label>("lblReport");
            HPanel = GetControl<HPanel>("HPanel");
            lblStartDate = GetControl<Label>("lblStartDate");
            lblendDate = GetControl<Label>("lblendDate");
            unit = GetControl<DropDownEdit>("unit");
            grid = GetControl<XWGrid>("grid");
            pgCustomer = GetControl<DataPager>("pgCustomer");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            tReport = GetControl<ReportAction>("tReport");
            btnPrintAll = GetControl<XWPrintButton>("btnPrintAll");
            tAllReport = GetControl<ReportAction>("tAllReport");
            printPannel = GetControl<HSpacer>("printPannel");
            btnInput = GetControl<Button>("btnInput");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            btnLine = GetControl<Button>("btnLine");
            btnMx = GetControl<Button>("btnMx");
            btnorderby = GetControl<Button>("btnorderby");
            PTypeSaleDistributingListAction action = (PTypeSaleDistributingListAction)Action;
            // Loading is an event of the form itself rather than of a control, so it is subscribed
            // on this instance.
            Loading += action.doLoading;
            unit.Change += action.doonchange;
            grid.SummaryLoaded += action.doSummaryLoaded;
            // Both the grid's NonNextLayerDoubleClick and btnMx's click run doShowDetail, so the
            // detail view has two entry points that share one handler.
            grid.NonNextLayerDoubleClick += action.doShowDetail;
            grid.RowMouseEnter += action.RowMouseEnter;
            // Paging is left to the action through doCustomerPageIndexChanged; the pager is only
            // wired here, not configured.
            pgCustomer.PageIndexChanged += action.doCustomerPageIndexChanged;
            btnPrintAll.Click += action.doFullReportBeforeExecute;
            btnInput.Click += action.doInput;
            btnLine.Click += action.doShowLine;
            btnMx.Click += action.doShowDetail;
            btnorderby.Click += action.doorderyby;
        }

        public PTypeSaleDistributingListForm()
        {
        }
    }
}
