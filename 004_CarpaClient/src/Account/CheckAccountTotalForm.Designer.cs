namespace CarpaClient.Account {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class CheckAccountTotalForm: Form {
        internal Label cfullname;
        
        internal Label bfullname;
        
        internal Label PreTotal;
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.cfullname = this.GetControl<Label>("cfullname");
            this.bfullname = this.GetControl<Label>("bfullname");
            this.PreTotal = this.GetControl<Label>("PreTotal");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            Button __button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            CheckAccountTotalAction action = ((CheckAccountTotalAction)(this.Action));
            __button1.Click += new System.EventHandler(action.ShowData);
            this.grid.RowDoubleClick += new System.EventHandler(action.doGridClick);
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            __button2.Click += new System.EventHandler(action.ShowBill);
            __button3.Click += new System.EventHandler(action.InvManage);
        }
    }
}
