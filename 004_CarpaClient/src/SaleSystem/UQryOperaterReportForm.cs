/*
 * Binds the operator report form to a UQryOperaterReportAction. It stores the branch panel, date
 * range, operator selector, grid and view button as fields. The query button runs doStat, and
 * btnVeiw runs doShowVeiw.
 */
namespace CarpaClient.SaleSystem {
    
    
    /// <summary>
    /// 经手人统计表
    /// </summary>
    public class UQryOperaterReportForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit operate;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// btnVeiw is stored as a field, unlike the query button, so code in this assembly can
        /// reach it through the form.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnVeiw;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BranchGroup = this.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.operate = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("operate");
            Galbenia.Windows.Controls.Button btnQry = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnVeiw = this.GetControl<Galbenia.Windows.Controls.Button>("btnVeiw");
            // The cast requires Action to be a UQryOperaterReportAction; any other type throws
            // InvalidCastException before either handler is attached.
            UQryOperaterReportAction action = ((UQryOperaterReportAction)(this.Action));
            btnQry.Click += new System.EventHandler(action.doStat);
            this.btnVeiw.Click += new System.EventHandler(action.doShowVeiw);
        }
    }
}
