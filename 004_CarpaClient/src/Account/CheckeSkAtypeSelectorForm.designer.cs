namespace CarpaClient.Account {
    
    
    public partial class CheckeSkAtypeSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.DropDownEdit singleStock;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.singleStock = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("singleStock");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Account.CheckeSkAtypeSelectorAction act = ((CarpaClient.Account.CheckeSkAtypeSelectorAction)(this.Action));
            __button1.Click+= new System.EventHandler(act.doConfirm);
        }
    }
}
