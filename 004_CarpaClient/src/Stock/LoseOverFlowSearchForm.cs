/*
 * Sets up a stock list form. InitializeAction fetches the Title and Stock labels, the unit
 * drop-down, the grid and a ReportAction named printGrid, then sends four events to
 * LoseOverFlowSearchAction. A unit change runs doonchange, a row double-click runs doRdclick, and
 * two generated buttons run doGridPagerRefresh and doShowDetail.
 */
namespace CarpaClient.Stock {
    
    
    /// <summary>
    /// LoseOverFlowSearchForm
    /// </summary>
    public class LoseOverFlowSearchForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control Title
        /// </summary>
        internal global::Galbenia.Windows.Controls.Label Title;
        
        /// <summary>
        /// Control Stock
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextLabel Stock;
        
        /// <summary>
        /// Control unit
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit unit;
        
        /// <summary>
        /// Control grid
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// Control printGrid
        /// </summary>
        internal global::Galbenia.Windows.Controls.ReportAction printGrid;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.Title = this.GetControl<global::Galbenia.Windows.Controls.Label>("Title");
            this.Stock = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Stock");
            this.unit = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // printGrid is a ReportAction fetched like any other control, but none of its events
            // is subscribed here.
            this.printGrid = this.GetControl<global::Galbenia.Windows.Controls.ReportAction>("printGrid");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.Button btnrefresh = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            global::Galbenia.Windows.Controls.Button btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			LoseOverFlowSearchAction action = (LoseOverFlowSearchAction) this.Action;
            // Change is raised by the drop-down itself, so doonchange runs when the unit changes,
            // independently of the refresh button.
            this.unit.Change += action.doonchange;
            this.grid.RowDoubleClick += action.doRdclick;
            // __button1 maps to refresh and __button2 to detail. The local names btnrefresh and
            // btnOk are the only record of which is which.
            btnrefresh.Click += action.doGridPagerRefresh;
            btnOk.Click += action.doShowDetail;
        }
    }
}
