namespace CarpaClient.SaleSystem {
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class UPUnSaleQryForm : Form {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnLine;
        internal Button btnCSMX;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            Button item = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            this.btnLine = this.GetControl<Button>("btnLine");
            this.btnCSMX = this.GetControl<Button>("btnCSMX");
            UPUnSaleQryAction action = (UPUnSaleQryAction) this.Action;
            item.Click += new EventHandler(action.doStat);
            this.btnLine.Click += new EventHandler(action.doShowLine);
            this.btnCSMX.Click += new EventHandler(action.doShowCSMX);
        }
    }
}
