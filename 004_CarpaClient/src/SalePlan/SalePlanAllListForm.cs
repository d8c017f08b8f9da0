/*
 * Connects a paged list report with printing to its action. Controls are looked up by name, then
 * the form's loading, the grid's summary load, the pager's page change and two button clicks are
 * each routed to a handler on the action.
 */
namespace CarpaClient.SalePlan
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class SalePlanAllListForm : Form
    {
        internal XWGrid grid;
        internal DataPager pgCustomer;
        internal XWPrintButton btnPrint;
        internal XWPrintButton btnPrintAll;
        internal Button Selbtn;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.pgCustomer = this.GetControl<DataPager>("pgCustomer");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.btnPrintAll = this.GetControl<XWPrintButton>("btnPrintAll");
            this.Selbtn = this.GetControl<Button>("Selbtn");
            // Subscriptions come after the lookups because each one dereferences a field that is
            // null until it is assigned above.
            SalePlanAllListAction formAction = this.Action.As<SalePlanAllListAction>();
            this.Loading += formAction.DoFormLoading;
            this.grid.SummaryLoaded += formAction.doSummaryLoaded;
            this.pgCustomer.PageIndexChanged += formAction.doCustomerPageIndexChanged;
            this.btnPrintAll.Click += formAction.doFullReportBeforeExecute;
            this.Selbtn.Click += formAction.DoSelect;
        }
        
        /// <summary>
        /// Empty; the fields remain null until InitializeAction runs.
        /// </summary>
        public SalePlanAllListForm()
        {
        }
    }
}
