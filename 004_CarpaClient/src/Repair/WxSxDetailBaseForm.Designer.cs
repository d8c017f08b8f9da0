namespace CarpaClient.Repair
{
    public class  WxSxDetailBaseForm : Galbenia.Windows.Controls.Form
    {
         internal CarpaClient.Controls.RFGrid grid;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        protected override void InitializeAction()
        {
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
             WxSxDetailBaseAction __action = (WxSxDetailBaseAction)this.Action;
            this.grid.RowDoubleClick += new System.EventHandler(__action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action.RowMouseEnter);
            __button1.Click += new System.EventHandler(__action.doOrder);
            __button2.Click += new System.EventHandler(__action.doShowBill);
        }
    }
}
