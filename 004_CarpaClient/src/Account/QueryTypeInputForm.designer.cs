namespace CarpaClient.Account {
    
    
    public partial class QueryTypeInputForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.DateEdit StartDate;
        
        internal Galbenia.Windows.Controls.DateEdit EndDate;
        
        internal Galbenia.Windows.Controls.HPanel PanalStype;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.StartDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
            this.EndDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
            this.PanalStype = this.GetControl<Galbenia.Windows.Controls.HPanel>("PanalStype");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            CarpaClient.Account.QueryTypeInputAction act = ((CarpaClient.Account.QueryTypeInputAction)(this.Action));
            this.btnOk.Click+= new System.EventHandler(act.doConfirm);
        }
    }
}
