/*
 * Wires a filterable selector grid to BeyondYearBaseInfoSingleAction. Loaded triggers
 * doFormLoaded, and Enter in the filter box and __button1 both call doFilter. Enter on a grid row,
 * a row double-click and __button2 go to doEnterPress, doRowDbClick and doConfirm respectively.
 */
#pragma warning disable 1591

namespace CarpaClient.ReportSelectorBase {
    
    
    /// <summary>
    /// BeyondYearBaseInfoSingleForm
    /// </summary>
    public class BeyondYearBaseInfoSingleForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.TextEdit filter;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal global::Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.filter = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("filter");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // btnPre and btnNext are fetched but given no handler here.
            this.btnPre = this.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            global::Galbenia.Windows.Controls.Button @__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            BeyondYearBaseInfoSingleAction @__binder = ((BeyondYearBaseInfoSingleAction)(this.Action));
            // doFormLoaded is attached while InitializeAction runs, so it fires for Loaded events
            // raised afterwards.
            this.Loaded += new global::System.EventHandler(@__binder.doFormLoaded);
            this.filter.EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(@__binder.doFilter);
            @__button1.Click += new global::System.EventHandler(@__binder.doFilter);
            // RowEnterPress passes CancelEventArgs, so doEnterPress can set Cancel for the grid to
            // read after the handler returns.
            this.grid.RowEnterPress += new global::System.EventHandler<global::System.ComponentModel.CancelEventArgs>(@__binder.doEnterPress);
            // Double-click and Enter use different handlers, doRowDbClick and doEnterPress, and
            // neither is __button2's doConfirm.
            this.grid.NonNextLayerDoubleClick += new global::System.EventHandler(@__binder.doRowDbClick);
            @__button2.Click += new global::System.EventHandler(@__binder.doConfirm);
        }
    }
}
#pragma warning restore 1591
