namespace CarpaClient.Invoice {
    using Galbenia.Windows.Controls;
    
    
    public class InVoiceHkListBaseForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField type;
        
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnConfig;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        internal Galbenia.Windows.Controls.Button btnMx;
        
        internal Galbenia.Windows.Controls.Button btnLine;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnConfig = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfig");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            this.btnLine = this.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            InVoiceHkListBaseAction action = ((InVoiceHkListBaseAction)(this.Action));
            this.Loading += new System.EventHandler(action.doLoading);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            btnConfig.Click += new System.EventHandler(action.doInput);
            btnMx.Click += new System.EventHandler(action.doShowDetail);
            btnLine.Click += new System.EventHandler(action.doShowLine);
        }
    }
}
