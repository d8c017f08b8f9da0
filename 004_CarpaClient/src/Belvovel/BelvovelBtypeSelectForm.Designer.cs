namespace CarpaClient.Belvovel {
    using Galbenia.Windows.Controls;
    using System;

    public partial class BelvovelBtypeSelectForm: Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField Merchantid;
        
        internal Galbenia.Windows.Controls.TextEdit MerchantName;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Merchantid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Merchantid");
            this.MerchantName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("MerchantName");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            BelvovelBtypeSelectAction action = ((BelvovelBtypeSelectAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
