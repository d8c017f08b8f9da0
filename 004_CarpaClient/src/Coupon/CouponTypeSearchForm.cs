namespace CarpaClient.Coupon
{
    /// <summary>
    /// Coupon type search dialog (Coupon/CouponTypeSearch.gaml, the page of CouponTypeColumnSelector):
    /// code and name filters with the query button, the type grid with its tick column, and the
    /// select button, wired as CouponTypeSearchAction declares its handlers.
    /// </summary>
    public class CouponTypeSearchForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit usercode;

        internal Galbenia.Windows.Controls.TextEdit pfullname;

        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            this.pfullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("pfullname");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn _卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CouponTypeSearchAction imp = ((CouponTypeSearchAction)(this.Action));
            _button1.Click += imp.doQuery;
            this.grid.RowEnterPress += imp.doRowDbClick;
            this.grid.RowDoubleClick += imp.doRowDbClick;
            this.grid.BeforeDataBind += imp.doBindHistoryData;
            _卍grid卍multiSelectColumn1.Change += imp.doCheckSelect;
            _button2.Click += imp.doBtnSelectClick;
        }
    }
}
