namespace CarpaClient.Account {
    
    
    public partial class OrderByForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.RadioButtonList orderCol;
        
        internal Galbenia.Windows.Controls.CheckBox orderType;
        
        internal Galbenia.Windows.Controls.Button btnOK;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.orderCol = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("orderCol");
            this.orderType = this.GetControl<Galbenia.Windows.Controls.CheckBox>("orderType");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            CarpaClient.Account.OrderByAction act = ((CarpaClient.Account.OrderByAction)(this.Action));
            this.btnOK.Click+= new System.EventHandler(act.doConfirm);
        }
    }
}
