namespace CarpaClient.Crm {
    
    
    public class OperatorSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField selectedData;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.selectedData = base.GetControl<Galbenia.Windows.Controls.HiddenField>("selectedData");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            OperatorSelectorAction action;
            action = ((OperatorSelectorAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doSelect);
        }
    }
}
