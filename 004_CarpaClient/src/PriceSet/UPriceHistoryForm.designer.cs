namespace CarpaClient.PriceSet
{
    public class UPriceHistoryForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            UPriceHistoryAction theAction = ((UPriceHistoryAction)(this.Action));
            __button1.Click += new System.EventHandler(theAction.doStat);
        }
    }
}
