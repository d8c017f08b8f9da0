namespace CarpaClient.SaleSystem {
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class UQuerySaleDetailForm : Form {
        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sVtype;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal DropDownEdit OpTypeID;
        internal DropDownEdit OpID;
        internal XWGrid grid;
        internal Button btnShowList;
        internal Button btnShowDetail;
        internal Button btnBill;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sVtype = this.GetControl<XWSelectorEdit>("sVtype");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.OpTypeID = this.GetControl<DropDownEdit>("OpTypeID");
            this.OpID = this.GetControl<DropDownEdit>("OpID");
            Button item = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnShowList = this.GetControl<Button>("btnShowList");
            this.btnShowDetail = this.GetControl<Button>("btnShowDetail");
            this.btnBill = this.GetControl<Button>("btnBill");
            UQuerySaleDetailAction action = (UQuerySaleDetailAction) this.Action;
            this.OpTypeID.Change += new EventHandler(action.doOpTypeChange);
            item.Click += new EventHandler(action.doStat);
            this.btnShowList.Click += new EventHandler(action.ShowList);
            this.btnShowDetail.Click += new EventHandler(action.ShowDetail);
            this.btnBill.Click += new EventHandler(action.doShowBill);
        }
    }
}
