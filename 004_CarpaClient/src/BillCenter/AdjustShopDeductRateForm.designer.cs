namespace CarpaClient.BillCenter
{
    public class AdjustShopDeductRateForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.DateEdit BeginDate;
        internal Galbenia.Windows.Controls.DateEdit EndDate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit BCtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Ptype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Otype1;
        internal Galbenia.Windows.Controls.XWSelectorEdit Otype2;
        internal Galbenia.Windows.Controls.NumberEdit MarketDiscount;
        internal Galbenia.Windows.Controls.NumberEdit TaxRate;
        internal Galbenia.Windows.Controls.XWGrid Grid;
        internal Galbenia.Windows.Controls.XWGrid Grid2;
        internal Galbenia.Windows.Controls.Button btnBillShow;
        internal Galbenia.Windows.Controls.Button btnSave;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.BeginDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BeginDate");
            this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.BCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BCtype");
            this.Ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Ptype");
            this.Otype1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Otype1");
            this.Otype2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Otype2");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.MarketDiscount = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("MarketDiscount");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.TaxRate = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TaxRate");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            this.Grid2 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid2卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid2卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn2");
            this.btnBillShow = base.GetControl<Galbenia.Windows.Controls.Button>("btnBillShow");
            this.btnSave = base.GetControl<Galbenia.Windows.Controls.Button>("btnSave");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            AdjustShopDeductRateAction theAction = ((AdjustShopDeductRateAction)(this.Action));
            this.Btype.Change += new System.EventHandler(theAction.OnBtypeChange);
            __button1.Click += new System.EventHandler(theAction.OnQuery);
            this.MarketDiscount.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(theAction.OnMarketDiscountClick);
            __button2.Click += new System.EventHandler(theAction.OnMarketDiscountClick);
            this.TaxRate.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(theAction.OnTaxRateClick);
            __button3.Click += new System.EventHandler(theAction.OnTaxRateClick);
            this.Grid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(theAction.OnSelectedRowDeleting);
            this.Grid.RowDoubleClick += new System.EventHandler(theAction.OnBillShow);
            this.Grid2.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(theAction.OnSelectedRowDeleting);
            this.Grid2.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(theAction.OnGridCellBeginEdit);
            __卍Grid2卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(theAction.OnTaxRateChange);
            __卍Grid2卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(theAction.OnMarketDiscount1Change);
            this.btnBillShow.Click += new System.EventHandler(theAction.OnBillShow);
            this.btnSave.Click += new System.EventHandler(theAction.OnSave);
        }
    }
}
