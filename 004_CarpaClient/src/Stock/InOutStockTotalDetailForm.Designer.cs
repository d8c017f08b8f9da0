namespace CarpaClient.Stock
{
    public class  InOutStockTotalDetailForm : Galbenia.Windows.Controls.Form
    {
         internal Galbenia.Windows.Controls.TextLabel initotalTxtLb;

        internal CarpaClient.Controls.RFGrid grid;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.HSpacer printPannel;

        protected override void InitializeAction()
        {
            this.initotalTxtLb = this.GetControl<Galbenia.Windows.Controls.TextLabel>("initotalTxtLb");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
             InOutStockTotalDetailAction __action = (InOutStockTotalDetailAction)this.Action;
            this.Loading += new System.EventHandler(__action.DoLoading);
            this.grid.RowDoubleClick += new System.EventHandler(__action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__action.doRowRendering);
            __button1.Click += new System.EventHandler(__action.doSort);
            __button2.Click += new System.EventHandler(__action.doShowBill);
        }
    }
}
