/*
 * Wires a stock line report form. It has start and end labels, a unit dropdown, a paged grid, two
 * print buttons, a stock dropdown, and three unnamed buttons for query, comment and config.
 * Changes in both dropdowns, grid summary loading, pager page changes and the button clicks all
 * reach the action.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;

    public class KinOutStockLineForm : Form
    {
        internal HiddenField startdate;

        internal Label startLb;

        internal Label endLb;

        internal DropDownEdit unit;

        internal XWGrid grid;

        internal DataPager pgCustomer;

        internal XWPrintButton btnPrint;

        /// <summary>
        /// btnPrintAll is the only print button given a handler; btnPrint is stored but nothing is
        /// attached to it here.
        /// </summary>
        internal XWPrintButton btnPrintAll;

        internal HSpacer printPannel;

        internal DropDownEdit selStock;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<HiddenField>("startdate");
            this.startLb = this.GetControl<Label>("startLb");
            this.endLb = this.GetControl<Label>("endLb");
            this.unit = this.GetControl<DropDownEdit>("unit");
            this.grid = this.GetControl<XWGrid>("grid");
            this.pgCustomer = this.GetControl<DataPager>("pgCustomer");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.btnPrintAll = this.GetControl<XWPrintButton>("btnPrintAll");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Button _btnQuery = this.GetControl<Button>("__button1");
            this.selStock = this.GetControl<DropDownEdit>("selStock");
            Button _btnShowComment = this.GetControl<Button>("__button2");
            Button _btnConfig = this.GetControl<Button>("__button3");
            KinOutStockLineAction action = ((KinOutStockLineAction)(this.Action));
            // The two dropdowns use different handlers: unit goes to doonchange, and selStock
            // below goes to doChangeShowZeroValue.
            unit.Change += new System.EventHandler(action.doonchange);
            grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            // doFullReportBeforeExecute runs on the Click of the print-all button.
            btnPrintAll.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            _btnQuery.Click += new System.EventHandler(action.doQuery);
            // Changing selStock calls doChangeShowZeroValue, not a query handler, so that choice
            // is handled apart from the query button.
            selStock.Change += new System.EventHandler(action.doChangeShowZeroValue);
            _btnShowComment.Click += new System.EventHandler(action.doShowComment);
            _btnConfig.Click += new System.EventHandler(action.doconfig);
        }
    }
}
