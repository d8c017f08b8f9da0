namespace CarpaClient.BillCenter
{
    public class QueryOrderPTotalForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sVtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sVtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
            this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sOParenttype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            QueryOrderPTotalAction theAction = ((QueryOrderPTotalAction)(this.Action));
            __button1.Click += new System.EventHandler(theAction.ShowData);
            __button2.Click += new System.EventHandler(theAction.ShowList);
            __button3.Click += new System.EventHandler(theAction.Detail);
        }
    }
}
