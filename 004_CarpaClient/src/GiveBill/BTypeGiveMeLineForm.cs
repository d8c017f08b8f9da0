/*
 * Attaches a BTypeGiveMeLineAction to a grid form with two date labels, a print button and spacer,
 * and two buttons for hiding and showing zero quantities. After all lookups, the action is cast
 * once and receives the grid's double-click and mouse-enter events, the two zero-quantity buttons
 * and __button1.
 */
#pragma warning disable 1591

namespace CarpaClient.GiveBill {
    
    
    /// <summary>
    /// BTypeGiveMeLineForm
    /// </summary>
    public class BTypeGiveMeLineForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.Label startdate;
        
        internal global::Galbenia.Windows.Controls.Label enddate;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal global::Galbenia.Windows.Controls.Button btnHiddenZero;
        
        internal global::Galbenia.Windows.Controls.Button btnShowZero;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // btnPrint and printPannel are fetched but get no handler in this method.
            this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
            // btnHiddenZero and btnShowZero are separate buttons with separate handlers, and this
            // method keeps no record of which one was last pressed.
            this.btnHiddenZero = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnShowZero");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            BTypeGiveMeLineAction @__binder = ((BTypeGiveMeLineAction)(this.Action));
            // __button1 also goes to doShowDetail, so that handler receives either the grid or a
            // button as sender.
            this.grid.RowDoubleClick += new global::System.EventHandler(@__binder.doShowDetail);
            this.grid.RowMouseEnter += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(@__binder.doRowMouseEnter);
            this.btnHiddenZero.Click += new global::System.EventHandler(@__binder.doHiddenZeroQty);
            this.btnShowZero.Click += new global::System.EventHandler(@__binder.doShowZeroQty);
            @__button1.Click += new global::System.EventHandler(@__binder.doShowDetail);
        }
    }
}
#pragma warning restore 1591
