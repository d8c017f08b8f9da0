#pragma warning disable 1591

namespace SelneFen.Vch {
    
    
    public class QuotePriceBillGoodsUsedHistory_DisplayForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnshowbill;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnshowbill = base.GetControl<Galbenia.Windows.Controls.Button>("btnshowbill");
            CarpaClient.Vch.QuotePriceBillGoodsUsedHistory_DisplayAction informAction;
            informAction = ((CarpaClient.Vch.QuotePriceBillGoodsUsedHistory_DisplayAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(informAction.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(informAction.doRowMouseEnter);
            this.btnshowbill.Click += new System.EventHandler(informAction.doShowBill);
        }
    }
}

#pragma warning restore 1591
