#pragma warning disable 1591

namespace SelneFen.Stock {
    
    
    public class LoseOverFlowSearchDetailForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label Title;
        
        internal CarpaClient.Controls.RFGrid grid;
        
        internal Galbenia.Windows.Controls.ReportAction printGrid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Title = base.GetControl<Galbenia.Windows.Controls.Label>("Title");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.printGrid = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printGrid");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            SelneFen.Stock.LoseOverFlowSearchDetailAction informAction;
            informAction = ((SelneFen.Stock.LoseOverFlowSearchDetailAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(informAction.doDbclick);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(informAction.doRowRendering);
            __button1.Click += new System.EventHandler(informAction.doShowBill);
        }
    }
}

#pragma warning restore 1591
