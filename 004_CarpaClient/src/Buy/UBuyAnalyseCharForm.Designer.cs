namespace CarpaClient.Buy {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class UBuyAnalyseCharForm: Form {
        internal DropDownEdit xmdrp;
        
        internal DropDownEdit sjdrp;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.xmdrp = this.GetControl<DropDownEdit>("xmdrp");
            this.sjdrp = this.GetControl<DropDownEdit>("sjdrp");
            this.grid = this.GetControl<XWGrid>("grid");
            Button __button1 = this.GetControl<Button>("__button1");
            UBuyAnalyseCharAction action = ((UBuyAnalyseCharAction)(this.Action));
            this.xmdrp.Change += new System.EventHandler(action.xmdrpchange);
            this.sjdrp.Change += new System.EventHandler(action.sjdrpchange);
            this.grid.BeforeDataBind += new System.EventHandler(action.DoBeforeDataBind);
            this.grid.AfterDataBind += new System.EventHandler(action.DoAfterDataBind);
            __button1.Click += new System.EventHandler(action.DoshowPicture);
        }
    }
}
