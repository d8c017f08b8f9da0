namespace CarpaClient.Vip {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;
    
    
    public class VipCardsFillMoneyForm : Form {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            VipCardsFillMoneyAction action = ((VipCardsFillMoneyAction)(this.Action));
        }
    }
}
