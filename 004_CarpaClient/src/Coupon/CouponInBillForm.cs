namespace CarpaClient.Coupon
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	
	/// <summary>
	/// Coupon in-bill page (Coupon/CouponInBill.gaml, CouponInBillAction's): the twin of the coupon
	/// out-bill page, with the in-date column and the currency change its action handles, wired as
	/// CouponInBillAction and CouponBillAction declare their handlers.
	/// </summary>
	public class CouponInBillForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		internal Galbenia.Windows.Controls.HiddenField BillType;
		internal Galbenia.Windows.Controls.HiddenField isini;
		internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
		internal Galbenia.Windows.Controls.HiddenField UserConfig;
		internal Galbenia.Windows.Controls.TextLabel Maker;
		internal Galbenia.Windows.Controls.TextLabel UpdateE;
		internal Galbenia.Windows.Controls.TextLabel Checker;
		internal Galbenia.Windows.Controls.TextLabel Tallyer;
		internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
		internal Galbenia.Windows.Controls.DateEdit BillDate;
		internal Galbenia.Windows.Controls.TextEdit BillCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		internal Galbenia.Windows.Controls.RadioButtonList FromType;
		internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
		internal Galbenia.Windows.Controls.DropDownEdit Currency;
		internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		internal Galbenia.Windows.Controls.XWGrid Grid;
		internal Galbenia.Windows.Controls.ExpandablePageControl CouponPanel;
		internal Galbenia.Windows.Controls.Run CouponPanelRun;
		internal Galbenia.Windows.Controls.HPanel AtypePanel;
		internal Galbenia.Windows.Controls.HiddenField MultAtype;
		internal Galbenia.Windows.Controls.Button MultAtypeSelect;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
		internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
		internal Galbenia.Windows.Controls.NumberEdit Preference;
		internal Galbenia.Windows.Controls.NumberEdit AfterPreference;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
		internal Galbenia.Windows.Controls.Button LoadAuditBill;
		internal Galbenia.Windows.Controls.Button btnQueryAtype;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button VaildataSave;
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.isini = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.Maker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Maker");
            this.UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.FromType = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("FromType");
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Stock = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
            this.Atypeid1CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            var couponCodeColumn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            var couponColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            var couponColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            var qtyColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            var costPriceColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            var costTotalColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            var inDateColumn = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            this.CouponPanel = base.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("CouponPanel");
            this.CouponPanelRun = base.GetControl<Galbenia.Windows.Controls.Run>("CouponPanelRun");
            this.AtypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("AtypePanel");
            this.MultAtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            this.MultAtypeSelect = base.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
            this.Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.TotalInmoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            this.Preference = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preference");
            this.AfterPreference = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            var billReportAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            var couponReportAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction2");
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            var action = (CouponInBillAction)this.Action;
			this.Loaded += new EventHandler(action.doFormLoaded);
			this.BillDate.Change += new EventHandler(action.doBillDateChange);
			this.Subsite.Change += new EventHandler(action.doStypeChange);
			this.FromType.Change += new EventHandler(action.doFromTypeChange);
			this.Btype.Change += new EventHandler(action.doBtypeChange);
			this.Denominated.Change += new EventHandler(action.doBtypeChange);
			this.Employee.Change += new EventHandler(action.doEtypeChange);
			this.Stock.Change += new EventHandler(action.doKtypeChange);
			this.Currency.Change += new EventHandler(action.CurrencyChange);
			this.Comment.Change += new EventHandler(action.doComDataChange);
			this.Comment.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
			this.Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
			this.Grid.SelectionChanged += new EventHandler(action.DoLoadCoupon);
			this.Grid.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
			this.Grid.SummaryChanged += new EventHandler(action.doSummaryChanged);
			couponCodeColumn.GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.DoGetCouponCodeDisplayText);
			couponColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCouponChange);
			couponColumn2.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCouponChange);
			qtyColumn.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
			costPriceColumn.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCostPriceChange);
			costTotalColumn.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCostTotalChange);
			inDateColumn.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doInDateTimeChange);
			this.MultAtypeSelect.Click += new EventHandler(action.doMultAtypeSelect);
			this.Atype.Change += new EventHandler(action.doAtypeChange);
			this.Preference.Change += new EventHandler(action.doPreferenceChange);
			billReportAction.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
			billReportAction.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			couponReportAction.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetCouponReportMasterData);
			couponReportAction.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitCouponReportDetailList);
			this.LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
			this.btnQueryAtype.Click += new EventHandler(action.doQueryAuditAtype);
			this.LoadDraft.Click += new EventHandler(action.doLoadDraft);
			this.VaildataDraft.Click += new EventHandler(action.doVaildata);
			this.VaildataSave.Click += new EventHandler(action.doVaildata);
		}
	}
}
