namespace CarpaClient.Service {
    
    
    public class CalPeriodBalanceForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        
        internal Galbenia.Windows.Controls.Label result;
        
        internal Galbenia.Windows.Controls.Button btnInsert;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.stypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            this.result = this.GetControl<Galbenia.Windows.Controls.Label>("result");
            this.btnInsert = this.GetControl<Galbenia.Windows.Controls.Button>("btnInsert");
            CarpaClient.Service.CalPeriodBalanceAction __action_temp = ((CarpaClient.Service.CalPeriodBalanceAction)(this.Action));
            this.btnInsert.Click += new System.EventHandler(__action_temp.doInsert);
        }
    }
}
