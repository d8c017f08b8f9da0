namespace CarpaClient.Base {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class UBarPrintSelPtypeForm: Form {
        internal XWSelectorEdit sPtype;
        
        internal DropDownEdit ddlbartype;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.ddlbartype = this.GetControl<DropDownEdit>("ddlbartype");
            Button __button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            Button __button4 = this.GetControl<Button>("__button4");
            Button __button5 = this.GetControl<Button>("__button5");
            UBarPrintSelPtypeAction action = ((UBarPrintSelPtypeAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doStat);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfter);
            __button2.Click += new System.EventHandler(action.doselchange);
            __button3.Click += new System.EventHandler(action.doselall);
            __button4.Click += new System.EventHandler(action.doallclear);
            __button5.Click += new System.EventHandler(action.doSave);
        }
    }
}
