/*
 * Connects a paged stock report list to FactStocksDiscListAction. Ten controls become fields and
 * three unnamed buttons stay in locals. The form's Loading event, the unit dropdown, the grid's
 * SummaryLoaded event, the pager's PageIndexChanged event and six buttons are then routed to the
 * action. Every handler lives on the single action instance, so any state that action keeps is
 * shared between all of them.
 */
namespace CarpaClient.Stock
{
    
    
    /// <summary>
    /// FactStocksDiscListForm
    /// </summary>
    public class FactStocksDiscListForm : global::Galbenia.Windows.Controls.Form
    {

        /// <summary>
        /// unit
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit unit;
        
        /// <summary>
        /// grid
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// pgCustomer
        /// </summary>
        internal global::Galbenia.Windows.Controls.DataPager pgCustomer;
        
        /// <summary>
        /// btnPrint
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// btnPrintAll
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
        
        /// <summary>
        /// printPannel
        /// </summary>
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;
        
        /// <summary>
        /// Selbtn
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button Selbtn;
        
        /// <summary>
        /// btnPre
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        /// <summary>
        /// btnNext
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        /// <summary>
        /// btnorderby
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnorderby;

        /// <summary>
        /// Every lookup precedes the subscriptions, since subscribing on a field that is still null
        /// throws NullReferenceException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() 
        {
            this.unit = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.pgCustomer = this.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnPrintAll = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.Selbtn = this.GetControl<Galbenia.Windows.Controls.Button>("Selbtn");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.btnorderby = this.GetControl<Galbenia.Windows.Controls.Button>("btnorderby");
            // The cast fails with InvalidCastException if Action is of another type; by then all
            // fields are already set.
            global::CarpaClient.Stock.FactStocksDiscListAction rootAction = ((global::CarpaClient.Stock.FactStocksDiscListAction)(this.Action));
            // This handler hangs on the form itself rather than a child control, so it is driven
            // by the form's Loading event instead of user input.
            this.Loading += new System.EventHandler(rootAction.DoFormLoading);
            this.unit.Change += new System.EventHandler(rootAction.doonchange);
            // doSummaryLoaded is driven by the grid rather than a button, when the grid raises
            // SummaryLoaded.
            this.grid.SummaryLoaded += new System.EventHandler(rootAction.doSummaryLoaded);
            // Page changes on pgCustomer go to doCustomerPageIndexChanged; btnPre and btnNext get
            // no handler here and are reachable only through their fields.
            this.pgCustomer.PageIndexChanged += new System.EventHandler(rootAction.doCustomerPageIndexChanged);
            this.btnPrintAll.Click += new System.EventHandler(rootAction.doFullReportBeforeExecute);
            this.Selbtn.Click += new System.EventHandler(rootAction.DoSelect);
            // The three unnamed buttons map in order to doShowLine, doQuery and doshowformat.
            // Their names differ only by number, so swapping two lookups would silently swap their
            // actions.
            button1.Click += new System.EventHandler(rootAction.doShowLine);
            button2.Click += new System.EventHandler(rootAction.doQuery);
            button3.Click += new System.EventHandler(rootAction.doshowformat);
            this.btnorderby.Click += new System.EventHandler(rootAction.doorderyby);
        }
    }
}
