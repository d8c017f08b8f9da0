/*
 * Wires a detail query form with a branch panel, sOtype, Employee and vipcardno selectors, further
 * type selectors, a load button and a grid, all looked up by name. Two buttons then get handlers
 * on ZalbenixQryFocusClientForDetailAction: btnLoad calls btnLoadClick and the search button calls
 * doStat. The selectors and grid have no handlers here.
 */
#pragma warning disable 1591

namespace CarpaClient.Vip {
    
    
    /// <summary>
    /// ZalbenixQryFocusClientForDetailForm
    /// </summary>
    public class ZalbenixQryFocusClientForDetailForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.HPanel BranchGroup;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit vipcardno;
        
        /// <summary>
        /// btnLoad is declared among the filter selectors and kept in a field, while the search
        /// button further down stays local.
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnLoad;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sCtype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit sWtype;
        
        /// <summary>
        /// sOParenttype and sOChildtype are held as two independent fields; nothing in this form
        /// links them.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BranchGroup = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.sOtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype");
            this.Employee = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.vipcardno = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("vipcardno");
            this.btnLoad = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnLoad");
            this.sPtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sCtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.sOParenttype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            // The search button stays a local, reachable afterwards only through its Click
            // handler.
            global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // A direct cast: an Action of another type throws InvalidCastException before either
            // button is wired.
            ZalbenixQryFocusClientForDetailAction __action = ((ZalbenixQryFocusClientForDetailAction)(this.Action));
            this.btnLoad.Click += __action.btnLoadClick;
            // Both Click hookups need __action to be non-null. If Action were null, the cast would
            // yield null and these method-group conversions would throw NullReferenceException.
            __button1.Click += __action.doStat;
        }
    }
}

#pragma warning restore 1591
