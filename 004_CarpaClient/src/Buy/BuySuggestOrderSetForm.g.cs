namespace CarpaClient.Buy {
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class BuySuggestOrderSetForm : Form {
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal Button btnOK;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.btnOK = this.GetControl<Button>("btnOK");
            BuySuggestOrderSetAction action = (BuySuggestOrderSetAction) this.Action;
            this.btnOK.Click += new EventHandler(action.doSave);
        }
    }
}
