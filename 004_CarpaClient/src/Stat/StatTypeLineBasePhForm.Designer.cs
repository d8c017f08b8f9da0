namespace CarpaClient.Stat
{
    public class  StatTypeLineBasePhForm : Galbenia.Windows.Controls.Form
    {
         internal Galbenia.Windows.Controls.HiddenField billType;

        internal Galbenia.Windows.Controls.HiddenField userCode;

        internal Galbenia.Windows.Controls.HiddenField fullName;

        internal Galbenia.Windows.Controls.HiddenField priceMode;

        internal Galbenia.Windows.Controls.HiddenField limitCostPrice;

        internal Galbenia.Windows.Controls.HiddenField Displaydopreferencemoney;

        internal Galbenia.Windows.Controls.HiddenField ptypecategoryid;

        internal Galbenia.Windows.Controls.Label lblReport;

        internal Galbenia.Windows.Controls.Label lblData;

        internal Galbenia.Windows.Controls.DropDownEdit unit;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.ReportAction tReport;

        internal Galbenia.Windows.Controls.HSpacer printPannel;

        internal Galbenia.Windows.Controls.Button btnOrder;

        internal Galbenia.Windows.Controls.Button btnPrice;

        internal Galbenia.Windows.Controls.Button btnRed;

        internal Galbenia.Windows.Controls.Button btnFilter;

        internal Galbenia.Windows.Controls.Button btnPtypeSelector;

        internal Galbenia.Windows.Controls.Button btnMx;

        internal Galbenia.Windows.Controls.Button btnMonth;

        internal Galbenia.Windows.Controls.Button btnSaleTotalDetail;

        internal Galbenia.Windows.Controls.Button btnpreferencemoney;

        protected override void InitializeAction()
        {
            this.billType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.userCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");
            this.fullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullName");
            this.priceMode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("priceMode");
            this.limitCostPrice = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limitCostPrice");
            this.Displaydopreferencemoney = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Displaydopreferencemoney");
            this.ptypecategoryid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ptypecategoryid");
            this.lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.lblData = this.GetControl<Galbenia.Windows.Controls.Label>("lblData");
            this.unit = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnOrder = this.GetControl<Galbenia.Windows.Controls.Button>("btnOrder");
            this.btnPrice = this.GetControl<Galbenia.Windows.Controls.Button>("btnPrice");
            this.btnRed = this.GetControl<Galbenia.Windows.Controls.Button>("btnRed");
            this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.btnPtypeSelector = this.GetControl<Galbenia.Windows.Controls.Button>("btnPtypeSelector");
            this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            this.btnMonth = this.GetControl<Galbenia.Windows.Controls.Button>("btnMonth");
            this.btnSaleTotalDetail = this.GetControl<Galbenia.Windows.Controls.Button>("btnSaleTotalDetail");
            this.btnpreferencemoney = this.GetControl<Galbenia.Windows.Controls.Button>("btnpreferencemoney");
             StatTypeLineBasePhAction __action = (StatTypeLineBasePhAction)this.Action;
            this.Loading += new System.EventHandler(__action.doFormLoading);
            this.unit.Change += new System.EventHandler(__action.doonchange);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(__action.doShowDetail);
            this.grid.AfterReset += new System.EventHandler(__action.doAfterRest);
            this.grid.AfterDataBind += new System.EventHandler(__action.doAfterDataBind);
            __button1.Click += new System.EventHandler(__action.doGridPagerRefresh);
            this.btnOrder.Click += new System.EventHandler(__action.doOrder);
            this.btnPrice.Click += new System.EventHandler(__action.doPrice);
            this.btnRed.Click += new System.EventHandler(__action.doRed);
            this.btnFilter.Click += new System.EventHandler(__action.doFilter);
            this.btnPtypeSelector.Click += new System.EventHandler(__action.doPtypeSelector);
            this.btnMx.Click += new System.EventHandler(__action.doShowDetail);
            this.btnMonth.Click += new System.EventHandler(__action.doMonth);
            this.btnSaleTotalDetail.Click += new System.EventHandler(__action.doSaleTotalDetail);
            this.btnpreferencemoney.Click += new System.EventHandler(__action.dopreferencemoney);
        }
    }
}
