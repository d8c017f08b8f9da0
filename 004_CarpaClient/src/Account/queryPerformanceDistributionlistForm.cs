/*
 * Wires a query result form to queryPerformanceDistributionlistAction. It looks up two date
 * labels, a text label, the grid, previous and next layer buttons, a line button and two unnamed
 * buttons. After all lookups, it routes grid events and three button clicks to the action.
 */
#pragma warning disable 1591

namespace CarpaClient.Account {
    
    
    /// <summary>
    /// queryPerformanceDistributionlistForm
    /// </summary>
    public class queryPerformanceDistributionlistForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.Label startdate;
        
        internal global::Galbenia.Windows.Controls.Label enddate;
        
        internal global::Galbenia.Windows.Controls.TextLabel stype;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal global::Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        internal global::Galbenia.Windows.Controls.Button btnLine;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.Label>("enddate");
            this.stype = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // btnPre and btnNext are fetched and kept as internal fields, but this method gives
            // them no handler.
            this.btnPre = this.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnLine = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnLine");
            global::Galbenia.Windows.Controls.Button @__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws if Action is of another type, and every handler below binds to this
            // one action instance.
            queryPerformanceDistributionlistAction @__binder = ((queryPerformanceDistributionlistAction)(this.Action));
            // Row double-click and __button2 share doShowDetail, so the handler sees either the
            // grid or the button as sender. Mouse-enter goes to doRowMouseEnter, __button1 to
            // doGridPagerRefresh and btnLine to doShowLine.
            this.grid.RowDoubleClick += new global::System.EventHandler(@__binder.doShowDetail);
            this.grid.RowMouseEnter += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(@__binder.doRowMouseEnter);
            @__button1.Click += new global::System.EventHandler(@__binder.doGridPagerRefresh);
            this.btnLine.Click += new global::System.EventHandler(@__binder.doShowLine);
            @__button2.Click += new global::System.EventHandler(@__binder.doShowDetail);
        }
    }
}
#pragma warning restore 1591
