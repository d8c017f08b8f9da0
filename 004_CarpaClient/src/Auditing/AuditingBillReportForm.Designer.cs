namespace CarpaClient.Auditing {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class AuditingBillReportForm: Form {
        internal DropDownEdit BillState;

        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal XWSelectorEdit sVtype;
        
        internal XWSelectorEdit branchid;
        
        internal XWSelectorEdit Employee;
        
        internal XWSelectorEdit sBtype;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BillState = this.GetControl<DropDownEdit>("BillState");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sVtype = this.GetControl<XWSelectorEdit>("sVtype");
            this.branchid = this.GetControl<XWSelectorEdit>("branchid");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            Button __button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            Button __button4 = this.GetControl<Button>("__button4");
            Button __button5 = this.GetControl<Button>("__button5");
            Button __button6 = this.GetControl<Button>("__button6");
            AuditingBillReportAction action = ((AuditingBillReportAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            __button2.Click += new System.EventHandler(action.doAuditBill);
            __button3.Click += new System.EventHandler(action.doAllAuditBill);
            __button4.Click += new System.EventHandler(action.doUnAuditBill);
            __button5.Click += new System.EventHandler(action.doShowAuditHistory);
            __button6.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
