namespace CarpaClient.Sale {
    
    
    public class CombinationProductFilterForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit usercode;
        
        internal Galbenia.Windows.Controls.TextEdit fullname;
        
        internal Galbenia.Windows.Controls.TextEdit standard;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
            this.standard = this.GetControl<Galbenia.Windows.Controls.TextEdit>("standard");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Sale.CombinationProductFilterAction __action_temp = ((CarpaClient.Sale.CombinationProductFilterAction)(this.Action));
            __button1.Click += new System.EventHandler(__action_temp.doConfirm);
        }
    }
}
