namespace CarpaClient.PH {
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class JMPHPtypeOrderListForm : Form {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DateEdit jhstartdate;
        internal DateEdit jhenddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal DropDownEdit FilterVCH;
        internal DropDownEdit Filter;
        internal DropDownEdit Opid1;
        internal DropDownEdit Opid3;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.jhstartdate = this.GetControl<DateEdit>("jhstartdate");
            this.jhenddate = this.GetControl<DateEdit>("jhenddate");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sOParenttype = this.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<XWSelectorEdit>("sOChildtype");
            this.FilterVCH = this.GetControl<DropDownEdit>("FilterVCH");
            this.Filter = this.GetControl<DropDownEdit>("Filter");
            this.Opid1 = this.GetControl<DropDownEdit>("Opid1");
            this.Opid3 = this.GetControl<DropDownEdit>("Opid3");
            Button item = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Button button = this.GetControl<Button>("__button2");
            JMPHPtypeOrderListAction action = (JMPHPtypeOrderListAction) this.Action;
            item.Click += new EventHandler(action.doStat);
            button.Click += new EventHandler(action.ShowBCtypeOrder);
        }
    }
}
