/*
 * Wires a paged stock grid with printing, a unit selector and zero-quantity buttons to its action.
 * After looking up controls by name, it routes the unit change, the grid's summary load, the
 * pager's page change and four button clicks to handlers on the action.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class FactStocksCargoLineForm : Form
    {
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal DataPager pgCustomer;
        internal XWPrintButton btnPrint;
        internal XWPrintButton btnPrintAll;
        internal HSpacer printPannel;
        internal Button btnHiddenZero;
        internal Button btnShowZero;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.unit = this.GetControl<DropDownEdit>("unit");
            this.grid = this.GetControl<XWGrid>("grid");
            this.pgCustomer = this.GetControl<DataPager>("pgCustomer");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.btnPrintAll = this.GetControl<XWPrintButton>("btnPrintAll");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnHiddenZero = this.GetControl<Button>("btnHiddenZero");
            this.btnShowZero = this.GetControl<Button>("btnShowZero");
            Button button1 = this.GetControl<Button>("__button1");
            // Subscriptions come after all lookups because each dereferences a field assigned
            // above.
            FactStocksCargoLineAction formAction = this.Action.As<FactStocksCargoLineAction>();
            this.unit.Change += formAction.doonchange;
            this.grid.SummaryLoaded += formAction.doSummaryLoaded;
            // Page changes of the pager reach the action through doCustomerPageIndexChanged.
            this.pgCustomer.PageIndexChanged += formAction.doCustomerPageIndexChanged;
            this.btnPrintAll.Click += formAction.doFullReportBeforeExecute;
            this.btnHiddenZero.Click += formAction.doHiddenZeroQty;
            this.btnShowZero.Click += formAction.doShowZeroQty;
            // The unnamed button is kept only as a local, to attach doQuery to its click.
            button1.Click += formAction.doQuery;
        }
        
        /// <summary>
        /// Empty; fields stay null until InitializeAction runs.
        /// </summary>
        public FactStocksCargoLineForm()
        {
        }
    }
}
