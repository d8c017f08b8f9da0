namespace CarpaClient.Serial {
    
    
    public class InitSerialDealForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField stateChoseIndex;
        
        internal Galbenia.Windows.Controls.TextEdit serial;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeSelector;
        
        internal Galbenia.Windows.Controls.SelectorEdit state;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeid;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit cargoid;
        
        internal Galbenia.Windows.Controls.Button btnConfirm;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.stateChoseIndex = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stateChoseIndex");
            this.serial = this.GetControl<Galbenia.Windows.Controls.TextEdit>("serial");
            this.ktypeSelector = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeSelector");
            this.state = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("state");
            this.btypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeid");
            this.cargoid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("cargoid");
            this.btnConfirm = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            CarpaClient.Serial.InitSerialDealAction __action_temp = ((CarpaClient.Serial.InitSerialDealAction)(this.Action));
            this.state.ButtonClick += new System.EventHandler(__action_temp.doSelState);
            this.state.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action_temp.doSelState);
            this.btnConfirm.Click += new System.EventHandler(__action_temp.doQuery);
        }
    }
}
