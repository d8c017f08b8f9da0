/*
 * Connects a stock detail report form to FactStocksDiscDetailAction. Nine controls are looked up
 * into fields and an unnamed query button into a local, then change and click events are routed to
 * the action. The unit dropdown's Change and the print-all, select, hide-zero, show-zero, query
 * and order buttons each have their own handler, so one user action calls one method. The grid,
 * btnPrint and printPannel get no handler here and are reachable only through their fields.
 */
namespace CarpaClient.Stock
{
    
    
    /// <summary>
    /// FactStocksDiscDetailForm
    /// </summary>
    public class FactStocksDiscDetailForm : global::Galbenia.Windows.Controls.Form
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
        /// btnHiddenZero
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnHiddenZero;
        
        /// <summary>
        /// btnShowZero
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnShowZero;
        
        /// <summary>
        /// btnorderby
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnorderby;

        /// <summary>
        /// Lookups come first because the subscriptions below dereference the fields, which start
        /// out null; a subscription moved above its lookup would throw NullReferenceException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() 
        {
            this.unit = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnPrintAll = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.Selbtn = this.GetControl<Galbenia.Windows.Controls.Button>("Selbtn");
            this.btnHiddenZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnorderby = this.GetControl<Galbenia.Windows.Controls.Button>("btnorderby");
            // The cast throws InvalidCastException if the form's Action is not a
            // FactStocksDiscDetailAction.
            global::CarpaClient.Stock.FactStocksDiscDetailAction rootAction = ((global::CarpaClient.Stock.FactStocksDiscDetailAction)(this.Action));
            this.unit.Change += new System.EventHandler(rootAction.doonchange);
            this.btnPrintAll.Click += new System.EventHandler(rootAction.doFullReportBeforeExecute);
            this.Selbtn.Click += new System.EventHandler(rootAction.DoSelect);
            // Hiding and showing zero quantities are two buttons with separate handlers rather
            // than one toggle, so neither handler has to inspect the sender to tell them apart.
            this.btnHiddenZero.Click += new System.EventHandler(rootAction.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(rootAction.doShowZeroQty);
            // The unnamed button is the query trigger and is held only in a local, so it can't be
            // reached through the form afterwards.
            button1.Click += new System.EventHandler(rootAction.doQuery);
            this.btnorderby.Click += new System.EventHandler(rootAction.doorderyby);
        }
    }
}
