namespace CarpaClient.QP.Nvip
{
    public class  VipMEventAlertForm : Galbenia.Windows.Controls.Form
    {
         internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.Button btnSearch;

        internal Galbenia.Windows.Controls.Button btnSendMessage;

        protected override void InitializeAction()
        {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnSearch = this.GetControl<Galbenia.Windows.Controls.Button>("btnSearch");
            this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.Button>("btnSendMessage");
             VipMEventAlertAction __action = (VipMEventAlertAction)this.Action;
            this.btnSearch.Click += new System.EventHandler(__action.doSearch);
            this.btnSendMessage.Click += new System.EventHandler(__action.doSendMessage);
        }
    }
}
