namespace CarpaClient.LendBorrow
{
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    using System;

    public class LendBorrowSearchDetailForm : Form
    {
        internal Label bfullname;
        internal Label pfullname;
        internal Label headmoney;
        internal RFGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button btnshowbill;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.bfullname = base.GetControl<Galbenia.Windows.Controls.Label>("bfullname");
            this.pfullname = base.GetControl<Galbenia.Windows.Controls.Label>("pfullname");
            this.headmoney = base.GetControl<Galbenia.Windows.Controls.Label>("headmoney");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnshowbill = base.GetControl<Galbenia.Windows.Controls.Button>("btnshowbill");
            LendBorrowSearchDetailAction action = (LendBorrowSearchDetailAction) base.Action;
            this.grid.RowRendering += new EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
            this.btnshowbill.Click += new EventHandler(action.doShowBill);
        }
    }
}
