namespace CarpaClient.Account {
    using Galbenia.Windows.Controls;
    
    
    public class DepartCgTJLineBaseForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HPanel StypePanal;
        
        internal Galbenia.Windows.Controls.TextLabel sfullname;
        
        internal Galbenia.Windows.Controls.Label Date;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnConfig;
        
        internal Galbenia.Windows.Controls.Button btnMx;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.StypePanal = this.GetControl<Galbenia.Windows.Controls.HPanel>("StypePanal");
            this.sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            this.Date = this.GetControl<Galbenia.Windows.Controls.Label>("Date");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnConfig = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfig");
            this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            DepartCgTJLineBaseAction action = ((DepartCgTJLineBaseAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            btnConfig.Click += new System.EventHandler(action.doInput);
            btnMx.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
