namespace CarpaClient.Auditing {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class BackDetailForm: Form {
        internal Label lblBtype;
        
        internal VPanel MoneyControl;
        
        internal Label lblInMoney;
        
        internal Label lblOutMoney;
        
        internal Label lblCanBackMoney;
        
        internal Label lblAlreadyMoney;
        
        internal Label lblAdjustMoney;
        
        internal Label lblReallyMoney;
        
        internal Label lblThisMoney;
        
        internal Label lblMarginMoney;
        
        internal VPanel CountControl;
        
        internal XWGrid grid4;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblBtype = this.GetControl<Label>("lblBtype");
            this.MoneyControl = this.GetControl<VPanel>("MoneyControl");
            this.lblInMoney = this.GetControl<Label>("lblInMoney");
            this.lblOutMoney = this.GetControl<Label>("lblOutMoney");
            this.lblCanBackMoney = this.GetControl<Label>("lblCanBackMoney");
            this.lblAlreadyMoney = this.GetControl<Label>("lblAlreadyMoney");
            this.lblAdjustMoney = this.GetControl<Label>("lblAdjustMoney");
            this.lblReallyMoney = this.GetControl<Label>("lblReallyMoney");
            this.lblThisMoney = this.GetControl<Label>("lblThisMoney");
            this.lblMarginMoney = this.GetControl<Label>("lblMarginMoney");
            this.CountControl = this.GetControl<VPanel>("CountControl");
            this.grid4 = this.GetControl<XWGrid>("grid4");
            BackDetailAction action = ((BackDetailAction)(this.Action));
        }
    }
}
