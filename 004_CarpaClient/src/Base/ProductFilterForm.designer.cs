namespace CarpaClient.Base {
    using System;
    
    
    public class ProductFilterForm : Galbenia.Windows.Controls.Form {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            ProductFilterAction action;
            action = ((ProductFilterAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
