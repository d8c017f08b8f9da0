namespace CarpaClient.SaleSystem {
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class UQueryEtypeSaleListForm : Form {
        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Employee;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            Button item = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            UQueryEtypeSaleListAction action = (UQueryEtypeSaleListAction) this.Action;
            item.Click += new EventHandler(action.doStat);
        }
    }
}
