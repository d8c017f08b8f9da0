namespace CarpaClient.Invoice {
    
    
    public partial class InVoiceHkLineBaseForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField type;
        
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.Button btnMx;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            CarpaClient.Invoice.InVoiceHkLineBaseAction act = ((CarpaClient.Invoice.InVoiceHkLineBaseAction)(this.Action));
            this.Loading+= new System.EventHandler(act.doLoading);
            this.grid.NonNextLayerDoubleClick+= new System.EventHandler(act.doShowDetail);
            this.grid.RowMouseEnter+= new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            this.btnMx.Click+= new System.EventHandler(act.doShowDetail);
        }
    }
}
