namespace CarpaClient.Vip {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Extensions;
    using Galbenia.Windows.Controls.XiWa;
    using CarpaServer.Proxy;
    using Carpa.BaseOcx;
    
    
    public class VipCardsFillMoneyForm : Form {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            VipCardsFillMoneyAction action = ((VipCardsFillMoneyAction)(this.Action));
        }
    }
}
