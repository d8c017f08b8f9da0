/*
 * Hooks a GiveBillGlCxAction to a grid form that shows start and end date labels. The grid's row
 * double-click goes to doShowSingle and its AfterDataBind event to doAfterDataBind. __button1
 * refreshes the pager through doGridPagerRefresh, and __button2 calls doShowAll.
 */
#pragma warning disable 1591

namespace CarpaClient.GiveBill {
    
    
    /// <summary>
    /// GiveBillGlCxForm
    /// </summary>
    public class GiveBillGlCxForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.Label startdate;
        
        internal global::Galbenia.Windows.Controls.Label enddate;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // printPannel is fetched but given no handler, and this form looks up no print button.
            this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            global::Galbenia.Windows.Controls.Button @__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws if Action is not a GiveBillGlCxAction.
            GiveBillGlCxAction @__binder = ((GiveBillGlCxAction)(this.Action));
            this.grid.RowDoubleClick += new global::System.EventHandler(@__binder.doShowSingle);
            // doAfterDataBind runs on every AfterDataBind the grid raises, not only the first one.
            this.grid.AfterDataBind += new global::System.EventHandler(@__binder.doAfterDataBind);
            @__button1.Click += new global::System.EventHandler(@__binder.doGridPagerRefresh);
            @__button2.Click += new global::System.EventHandler(@__binder.doShowAll);
        }
    }
}
#pragma warning restore 1591
