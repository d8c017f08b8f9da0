namespace CarpaClient.BillCodeSet {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class BillFieldAddEditForm: Form {
        internal HiddenField result;
        
        internal TextEdit NewValue;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.result = this.GetControl<HiddenField>("result");
            this.NewValue = this.GetControl<TextEdit>("NewValue");
            Button __button1 = this.GetControl<Button>("__button1");
            BillFieldAddEditAction action = ((BillFieldAddEditAction)(this.Action));
            __button1.Click += new System.EventHandler(action.AddEditInfo);
        }
    }
}
