namespace CarpaClient.SaleSystem {
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class UQryBPEKSaleOrderEForm : Form {
        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnMx;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            Button item = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            this.btnMx = this.GetControl<Button>("btnMx");
            UQryBPEKSaleOrderEAction action = (UQryBPEKSaleOrderEAction) this.Action;
            item.Click += new EventHandler(action.doStat);
            this.btnMx.Click += new EventHandler(action.doShowLine);
        }
    }
}
