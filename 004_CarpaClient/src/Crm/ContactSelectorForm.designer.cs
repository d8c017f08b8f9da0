namespace CarpaClient.Crm {
    
    
    public class ContactSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2;
            __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            ContactSelectorAction action;
            action = ((ContactSelectorAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
            __button1.Click += new System.EventHandler(action.doConfirm);
            __button2.Click += new System.EventHandler(action.doQuery);
        }
    }
}
