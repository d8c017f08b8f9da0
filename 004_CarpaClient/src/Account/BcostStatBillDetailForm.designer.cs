namespace CarpaClient.Account
{
    public class BcostStatBillDetailForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.CheckBox ifshowred;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnBill;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.ifshowred = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ifshowred");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnBill");
            BcostStatBillDetailAction theAction = ((BcostStatBillDetailAction)(this.Action));
            __button1.Click += new System.EventHandler(theAction.doStat);
            this.grid.RowDoubleClick += new System.EventHandler(theAction.doShowBill);
            this.btnBill.Click += new System.EventHandler(theAction.doShowBill);
        }
    }
}
