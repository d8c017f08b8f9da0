namespace CarpaClient.BillCenter {
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class AllBillTotalListForm : Form {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch1;
        internal XWSelectorEdit sKtype1;
        internal DropDownEdit phid;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit Branch2;
        internal XWSelectorEdit sKtype2;
        internal DropDownEdit price;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.Branch1 = this.GetControl<XWSelectorEdit>("Branch1");
            this.sKtype1 = this.GetControl<XWSelectorEdit>("sKtype1");
            this.phid = this.GetControl<DropDownEdit>("phid");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.Branch2 = this.GetControl<XWSelectorEdit>("Branch2");
            this.sKtype2 = this.GetControl<XWSelectorEdit>("sKtype2");
            this.price = this.GetControl<DropDownEdit>("price");
            Button item = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            AllBillTotalListAction action = (AllBillTotalListAction) this.Action;
            item.Click += new EventHandler(action.ShowData);
        }
    }
}
