namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;

    /// <summary>
    /// Binds the allocation query's by-product screen (Stock/AllotDistQueryLine.gaml) to fields and routes
    /// its events to AllotDistQueryLineAction, after the list and detail screens' forms.
    /// </summary>
    public class AllotDistQueryLineForm : Form
    {
        internal TextLabel startTime;
        internal TextLabel endTime;
        internal XWGrid grid;
        internal DataPager pgCustomer;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startTime = base.GetControl<TextLabel>("startTime");
            this.endTime = base.GetControl<TextLabel>("endTime");
            this.grid = base.GetControl<XWGrid>("grid");
            this.pgCustomer = base.GetControl<DataPager>("pgCustomer");
            XWPrintButton __xWPrintButton1 = base.GetControl<XWPrintButton>("__xWPrintButton1");
            Button __button1 = base.GetControl<Button>("__button1");
            AllotDistQueryLineAction action = (AllotDistQueryLineAction)this.Action;
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            __xWPrintButton1.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            __button1.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
