/*
 * Links a detail grid form to PTypeGiveDetailAction. The grid here is the assembly's own RFGrid
 * type rather than XWGrid. Its double-click, mouse-enter and AfterDataBind events, plus __button1,
 * are routed to the action, with double-click and the button sharing doShowBill.
 */
#pragma warning disable 1591

namespace CarpaClient.GiveBill {
    
    
    /// <summary>
    /// PTypeGiveDetailForm
    /// </summary>
    public class PTypeGiveDetailForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.Label startdate;
        
        internal global::Galbenia.Windows.Controls.Label enddate;
        
        internal global::CarpaClient.Controls.RFGrid grid;
        
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.Label>("enddate");
            // RFGrid comes from CarpaClient.Controls, yet it raises the same RowDoubleClick,
            // RowMouseEnter and AfterDataBind events that are wired below.
            this.grid = this.GetControl<global::CarpaClient.Controls.RFGrid>("grid");
            // btnPrint and printPannel get no handler in this method.
            this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws if Action is not a PTypeGiveDetailAction, before any handler is
            // attached.
            PTypeGiveDetailAction @__binder = ((PTypeGiveDetailAction)(this.Action));
            this.grid.RowDoubleClick += new global::System.EventHandler(@__binder.doShowBill);
            this.grid.RowMouseEnter += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(@__binder.doRowMouseEnter);
            this.grid.AfterDataBind += new global::System.EventHandler(@__binder.doAfterDataBind);
            @__button1.Click += new global::System.EventHandler(@__binder.doShowBill);
        }
    }
}
#pragma warning restore 1591
