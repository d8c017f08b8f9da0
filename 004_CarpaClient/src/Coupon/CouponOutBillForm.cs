/*
 * Connects a coupon out bill form to CouponOutBillAction. InitializeAction first looks up every
 * named control into fields, and keeps grid columns, two report actions and the buttons with
 * generated names as locals. It then casts Action and attaches handlers to the form's Loaded
 * event, header field changes, grid row and cell events, the Change event of each column, the
 * account and preference edits, report data callbacks and command button clicks. All lookups come
 * before the first subscription, so every field is set before any handler is attached. Several
 * events share one handler, so any per-source behavior in those handlers has to come from the
 * sender or the event arguments.
 */
namespace CarpaClient.Coupon
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	
	public class CouponOutBillForm : Galbenia.Windows.Controls.Form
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
		internal Galbenia.Windows.Controls.Button ShowPtype;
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
            // Hidden fields such as BillNumberId and BillType are fetched like visible controls,
            // and none of them gets an event handler here.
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
            // The grid's columns are fetched through the same control lookup as other controls,
            // using composite names. They are held as locals because only their events are wired
            // below.
            var couponCodeColumn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            var couponColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            var couponColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            // Quantity, cost price and cost total each get their own Change handler further down.
            // An edit in one of these columns therefore reaches exactly one of doQtyChange,
            // doCostPriceChange or doCostTotalChange.
            var qtyColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            var costPriceColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            var costTotalColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            var outDateColumn = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            var invalidDateColumn = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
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
            // This ReportAction and __reportAction2 are kept as locals. This one receives the bill
            // report handlers below, and the second one receives the coupon report handlers.
            var billReportAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            var couponReportAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction2");
            this.ShowPtype = base.GetControl<Galbenia.Windows.Controls.Button>("ShowPtype");
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            // btnClose and the two print buttons are stored in fields but get no handler in this
            // method.
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast ties this form to CouponOutBillAction. Any other action type throws
            // InvalidCastException here, before a single handler is attached, which leaves the
            // form with no event wiring.
            var action = (CouponOutBillAction)this.Action;
			// doFormLoaded is attached to the form's own Loaded event rather than to a control. By
			// the time any handler is attached, every field above has been assigned.
			this.Loaded += new EventHandler(action.doFormLoaded);
			this.BillDate.Change += new EventHandler(action.doBillDateChange);
			// The Subsite edit's Change is routed to the handler doStypeChange.
			this.Subsite.Change += new EventHandler(action.doStypeChange);
			this.FromType.Change += new EventHandler(action.doFromTypeChange);
			// Btype and Denominated share doBtypeChange, so a change in either one runs the same
			// logic; any difference between them has to come from the sender.
			this.Btype.Change += new EventHandler(action.doBtypeChange);
			this.Denominated.Change += new EventHandler(action.doBtypeChange);
			this.Employee.Change += new EventHandler(action.doEtypeChange);
			this.Stock.Change += new EventHandler(action.doKtypeChange);
			// Comment has two separate handlers: Change runs doComDataChange, and EnterPress runs
			// doComEnterPress with EnterPressEventArgs. Pressing Enter and changing the value are
			// therefore handled by different code.
			this.Comment.Change += new EventHandler(action.doComDataChange);
			this.Comment.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
			// A row double-click runs doDisplayRowSerial, while a selection change runs
			// DoLoadCoupon, so moving between rows and double-clicking a row reach different
			// handlers.
			this.Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
			this.Grid.SelectionChanged += new EventHandler(action.DoLoadCoupon);
			// CellBeginEdit passes typed DataGridCellBeginEditEventArgs to DoCellBeginEdit, unlike
			// the plain EventHandler grid events around it.
			this.Grid.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.DoCellBeginEdit);
			this.Grid.SummaryChanged += new EventHandler(action.doSummaryChanged);
			// The first selector column has only GetDisplayText wired, through
			// DoGetCouponCodeDisplayText; unlike the other two selector columns, it has no Change
			// handler.
			couponCodeColumn.GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.DoGetCouponCodeDisplayText);
			// The two remaining selector columns share doCouponChange, so an edit in either column
			// reaches the same handler with ColumnChangeEventArgs.
			couponColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCouponChange);
			couponColumn2.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCouponChange);
			qtyColumn.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
			costPriceColumn.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCostPriceChange);
			costTotalColumn.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCostTotalChange);
			outDateColumn.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doOutDateTimeChange);
			invalidDateColumn.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doInvalidDateChange);
			// The invalid date column has two handlers, InitEdit through doInvalidDateInitEdit and
			// Change through doInvalidDateChange, while the out date column has only Change.
			invalidDateColumn.InitEdit += new EventHandler<Galbenia.Windows.Controls.ColumnInitEditEventArgs>(action.doInvalidDateInitEdit);
			// The MultAtypeSelect click runs doMultAtypeSelect. Of the MultAtype field and the
			// Atype edit beside it, only Atype has its Change wired.
			this.MultAtypeSelect.Click += new EventHandler(action.doMultAtypeSelect);
			this.Atype.Change += new EventHandler(action.doAtypeChange);
			// Of the three money edits, only Preference is wired; TotalInmoney and AfterPreference
			// get no handlers here.
			this.Preference.Change += new EventHandler(action.doPreferenceChange);
			// The bill report action is subscribed to InitDetailList before GetMasterData, while
			// the coupon report action is subscribed in the reverse order. Subscription order
			// across different events does not change when each event is raised.
			billReportAction.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
			billReportAction.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			couponReportAction.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetCouponReportMasterData);
			couponReportAction.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitCouponReportDetailList);
			this.ShowPtype.Click += new EventHandler(action.doShowPtype);
			this.LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
			this.btnQueryAtype.Click += new EventHandler(action.doQueryAuditAtype);
			this.LoadDraft.Click += new EventHandler(action.doLoadDraft);
			// VaildataDraft and VaildataSave both run doVaildata. That handler gets the clicked
			// button as sender and has to use it to tell the two buttons apart if it treats them
			// differently.
			this.VaildataDraft.Click += new EventHandler(action.doVaildata);
			this.VaildataSave.Click += new EventHandler(action.doVaildata);
		}
	}
}
