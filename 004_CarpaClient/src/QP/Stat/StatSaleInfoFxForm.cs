namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// Sales analysis screen: query input and chart display go through two unnamed buttons;
    /// printing relies on the print button and report action fetched here.
    /// </summary>
    public class StatSaleInfoFxForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField ntype;
        internal Galbenia.Windows.Controls.Label repLabel;
        internal Galbenia.Windows.Controls.TextLabel sfullname;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction printGrid;

        /// <summary>
        /// Each control is looked up by the name it has in the screen layout, so renaming a control
        /// there means changing the matching string here.
        /// </summary>
        protected override void InitializeAction()
        {
            this.ntype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ntype");
            this.repLabel = this.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printGrid = this.GetControl<Galbenia.Windows.Controls.ReportAction>("printGrid");
            // The two unnamed buttons stay local because only their Click handlers are needed
            // after this method.
            var button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The explicit cast throws InvalidCastException if this form is paired with any other
            // action type, so the form and StatSaleInfoFxAction must stay paired.
            var action = (StatSaleInfoFxAction)this.Action;
            // Loading is used here rather than Loaded, so doFormLoading is attached to the earlier
            // of the two form events.
            this.Loading += new System.EventHandler(action.doFormLoading);
            button1.Click += new System.EventHandler(action.doInput);
            button2.Click += new System.EventHandler(action.doShowChart);
        }
    }
}
