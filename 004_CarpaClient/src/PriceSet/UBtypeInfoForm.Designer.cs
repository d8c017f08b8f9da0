namespace CarpaClient.PriceSet {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class UBtypeInfoForm: Form {
        internal XWSelectorEdit sBtype;
        
        internal XWGrid grid;
        
        internal Button btnHistory;
        
        internal Button btnModify;
        
        internal Button btnAllAdjust;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            Button __button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnHistory = this.GetControl<Button>("btnHistory");
            this.btnModify = this.GetControl<Button>("btnModify");
            this.btnAllAdjust = this.GetControl<Button>("btnAllAdjust");
            UBtypeInfoAction action = ((UBtypeInfoAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doStat);
            this.grid.RowDoubleClick += new System.EventHandler(action.doModify);
            this.btnHistory.Click += new System.EventHandler(action.doHistory);
            this.btnModify.Click += new System.EventHandler(action.doModify);
            this.btnAllAdjust.Click += new System.EventHandler(action.doAllAdjust);
        }
    }
}
