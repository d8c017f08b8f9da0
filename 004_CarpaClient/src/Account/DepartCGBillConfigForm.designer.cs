namespace CarpaClient.Account {
    
    
    public partial class DepartCGBillConfigForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.CheckBoxList billType1;
        
        internal Galbenia.Windows.Controls.CheckBoxList billType2;
        
        internal Galbenia.Windows.Controls.Button btnOK;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.billType1 = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType1");
            this.billType2 = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType2");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            CarpaClient.Account.DepartCGBillConfigAction act = ((CarpaClient.Account.DepartCGBillConfigAction)(this.Action));
            this.btnOK.Click+= new System.EventHandler(act.doConfirm);
        }
    }
}
