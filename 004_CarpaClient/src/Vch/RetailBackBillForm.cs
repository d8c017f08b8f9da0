/*
 * Looks up the controls of a retail return bill form by name, stores them in typed fields, and
 * routes their events to handlers on a RetailBackBillAction. InitializeAction does this in two
 * phases. First it fetches every control with GetControl, keeping hotkeys and grid columns only as
 * locals. Then it casts base.Action and subscribes the handlers. The form holds no bill logic of
 * its own; reactions to edits, clicks, key presses, grid changes and report requests all live in
 * the action's methods. The lookups must come before the subscriptions, because each +=
 * dereferences a variable that a lookup filled.
 */
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System;


namespace CarpaClient.Vch
{
	/// <summary>
	/// Form supplies GetControl, base.Action and the form-level Change, Closing and Loaded events
	/// used below, so this subclass only declares fields and connects them.
	/// </summary>
	public class RetailBackBillForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// The fields are internal and assigned only in InitializeAction, so they stay null until
		/// that method has run. Each field name matches the string passed to GetControl for it.
		/// </summary>
		internal Galbenia.Windows.Controls.Label lblTitle;
		/// <summary>
		/// The hidden fields are only fetched here and never read, written or subscribed to in this
		/// class; any use of their values happens elsewhere through these internal references.
		/// </summary>
		internal HiddenField EtypeUserCode;
		internal HiddenField BillType;
		internal HiddenField DefaultQty;
		internal HiddenField BillNumberId;
		internal HiddenField CheckIndex;
		internal HiddenField hdnGridReadOnly;
		internal HiddenField newPosBill;
		internal HiddenField hdnMngSerial;
		internal HiddenField VipCardNo;
		internal HiddenField VipCardKl;
		internal HiddenField vipcardtypeid;
		internal HiddenField GridType;
		internal HiddenField PriceTrack;
		internal HiddenField DoubleUnit;
		internal HiddenField Costing;
		internal HiddenField IfMultiCode;
		internal HiddenField PrintOrder;
		internal HiddenField PrintDraft;
		internal HiddenField UserConfig;
		internal HiddenField MultAtype;
		/// <summary>
		/// VipCardNote and CouponNote are TextLabels placed among the hidden fields, so the field
		/// order does not group controls by type.
		/// </summary>
		internal TextLabel VipCardNote;
		internal TextLabel CouponNote;
		internal HiddenField CouponInfo;
		internal HiddenField UseExchangeCoupon;
		internal HiddenField CouponCashTotal00;
		internal HiddenField ktypeinfo;
		internal HiddenField btypePrint;
		internal HiddenField isini;
		internal HiddenField isretail;
		internal HiddenField lanvatoStr;
		internal HiddenField MultBrand;
		internal TextLabel Checke;
		internal TextLabel UpdateE;
		internal TextLabel Checker;
		internal TextLabel Tallyer;
		/// <summary>
		/// Tax and Discount are header-level number editors with their own Change handlers,
		/// separate from the per-row discount and tax columns of the grid.
		/// </summary>
		internal NumberEdit Tax;
		internal NumberEdit Discount;
		internal DropDownEdit PriceType;
		internal Galbenia.Windows.Controls.Button VipInput;
		internal XWMenuButton BillAssistant;
		internal PopupMenu pmDropDown;
		internal Galbenia.Windows.Controls.MenuItem PricetableBtn;
		internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
		internal Galbenia.Windows.Controls.MenuItem modifyBill;
		internal Galbenia.Windows.Controls.MenuItem RedWord;
		internal Galbenia.Windows.Controls.MenuItem btnBillLog;
		internal Galbenia.Windows.Controls.MenuItem btnUpFile;
		internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
		internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
		internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
		internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
		internal VPanel FlowPanelParent;
		internal FlowPanel FlowPanel;
		internal DateEdit BillDate;
		internal TextEdit BillCode;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit Btype;
		internal XWSelectorEdit Employee;
		internal XWSelectorEdit Department;
		internal XWSelectorEdit Stock;
		internal DropDownEdit Currency;
		internal NumberEdit ExchangeRate;
		internal NumberEdit CompleteTotal;
		internal NumberEdit InvoiceMoney;
		internal NumberEdit NCompleteTotal;
		internal NumberEdit NInvoiceMoney;
		internal TextEdit entryCode;
		internal XWSelectorEdit Explain;
		internal XWSelectorEdit Comment;
		internal Galbenia.Windows.Controls.CheckBox IfInvoice;
		internal DateLimitEdit StockInDeadline;
		internal VPanel pnlList;
		internal VPanel customPanel;
		/// <summary>
		/// Grid is the only grid on the form. Its columns are not stored as fields, so code outside
		/// InitializeAction reaches them only through Grid itself.
		/// </summary>
		internal CarpaClient.Controls.FXGrid Grid;
		internal ExpandablePageControl SerialPanel;
		internal Galbenia.Windows.Controls.Run SerialPanelRun;
		internal Galbenia.Windows.Controls.Button MultAtypeSelect;
		internal XWSelectorEdit Atype;
		internal NumberEdit TotalInmoney;
		internal NumberEdit Preference;
		internal NumberEdit AfterPreference;
		internal DropDownEdit UserCodeOrFullName;
		internal TextEdit QueryFilter;
		internal Galbenia.Windows.Controls.Button QueryPtype;
		internal Galbenia.Windows.Controls.Button auditBill;
		internal Galbenia.Windows.Controls.Button auditBillProcess;
		internal XWPrintButton btnPrint;
		internal ReportAction acReport;
		internal XWPrintButton SerialPrint;
		internal ReportAction printSerial;
		internal DropDownEdit SerialPrintNum;
		internal Galbenia.Windows.Controls.Button LoadSaleBill;
		internal Galbenia.Windows.Controls.Button LoadAuditBill;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button VaildataSave;
		internal Galbenia.Windows.Controls.Button btnQueryAtype;
		internal Galbenia.Windows.Controls.Button btnQueryTransferAtype;
		internal Galbenia.Windows.Controls.Button btnPerformance;
		internal Galbenia.Windows.Controls.Button btnQueryBill;
		/// <summary>
		/// Several controls declared here, such as btnClose, btnPrint, SerialPrint, SerialPrintNum,
		/// PriceType and IfInvoice, get no subscription in this class, so whatever they do comes
		/// from their own control type or from other code.
		/// </summary>
		internal CloseButton btnClose;

		/// <summary>
		/// Resolves the controls first and wires the events second. A new subscription on any
		/// control must come after that control's lookup, or the += runs on null and throws
		/// NullReferenceException.
		/// </summary>
		protected override void InitializeAction()
		{
			// The lookups pass string names whose spelling must match the layout exactly,
			// including odd ones like lanvatoStr or CouponCashTotal00; renaming a field here does
			// not rename the control it is bound to.
			lblTitle = GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			EtypeUserCode = GetControl<HiddenField>("EtypeUserCode");
			BillType = GetControl<HiddenField>("BillType");
			DefaultQty = GetControl<HiddenField>("DefaultQty");
			BillNumberId = GetControl<HiddenField>("BillNumberId");
			CheckIndex = GetControl<HiddenField>("CheckIndex");
			hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
			newPosBill = GetControl<HiddenField>("newPosBill");
			hdnMngSerial = GetControl<HiddenField>("hdnMngSerial");
			VipCardNo = GetControl<HiddenField>("VipCardNo");
			VipCardKl = GetControl<HiddenField>("VipCardKl");
			vipcardtypeid = GetControl<HiddenField>("vipcardtypeid");
			GridType = GetControl<HiddenField>("GridType");
			PriceTrack = GetControl<HiddenField>("PriceTrack");
			DoubleUnit = GetControl<HiddenField>("DoubleUnit");
			Costing = GetControl<HiddenField>("Costing");
			IfMultiCode = GetControl<HiddenField>("IfMultiCode");
			PrintOrder = GetControl<HiddenField>("PrintOrder");
			PrintDraft = GetControl<HiddenField>("PrintDraft");
			UserConfig = GetControl<HiddenField>("UserConfig");
			MultAtype = GetControl<HiddenField>("MultAtype");
			VipCardNote = GetControl<TextLabel>("VipCardNote");
			CouponNote = GetControl<TextLabel>("CouponNote");
			CouponInfo = GetControl<HiddenField>("CouponInfo");
			UseExchangeCoupon = GetControl<HiddenField>("UseExchangeCoupon");
			CouponCashTotal00 = GetControl<HiddenField>("CouponCashTotal00");
			ktypeinfo = GetControl<HiddenField>("ktypeinfo");
			btypePrint = GetControl<HiddenField>("btypePrint");
			isini = GetControl<HiddenField>("isini");
			isretail = GetControl<HiddenField>("isretail");
			lanvatoStr = GetControl<HiddenField>("lanvatoStr");
			MultBrand = GetControl<HiddenField>("MultBrand");
			// The hotkey lookups use numbered layout names, and this local is declared
			// mid-sequence. It exists only to subscribe to Execute below, so nothing else can
			// reach the hotkey through the form.
			Hotkey gridFocusHotkey = GetControl<Hotkey>("__hotkey1");
			Checke = GetControl<TextLabel>("Checke");
			UpdateE = GetControl<TextLabel>("UpdateE");
			Checker = GetControl<TextLabel>("Checker");
			Tallyer = GetControl<TextLabel>("Tallyer");
			Tax = GetControl<NumberEdit>("Tax");
			Discount = GetControl<NumberEdit>("Discount");
			PriceType = GetControl<DropDownEdit>("PriceType");
			VipInput = GetControl<Galbenia.Windows.Controls.Button>("VipInput");
			BillAssistant = GetControl<XWMenuButton>("BillAssistant");
			pmDropDown = GetControl<PopupMenu>("pmDropDown");
			PricetableBtn = GetControl<Galbenia.Windows.Controls.MenuItem>("PricetableBtn");
			ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
			RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
			btnBillLog = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
			btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			DeleteIsQtyZero = GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
			FlowPanelParent = GetControl<VPanel>("FlowPanelParent");
			FlowPanel = GetControl<FlowPanel>("FlowPanel");
			BillDate = GetControl<DateEdit>("BillDate");
			BillCode = GetControl<TextEdit>("BillCode");
			Subsite = GetControl<XWSelectorEdit>("Subsite");
			Btype = GetControl<XWSelectorEdit>("Btype");
			Employee = GetControl<XWSelectorEdit>("Employee");
			Department = GetControl<XWSelectorEdit>("Department");
			Stock = GetControl<XWSelectorEdit>("Stock");
			Currency = GetControl<DropDownEdit>("Currency");
			ExchangeRate = GetControl<NumberEdit>("ExchangeRate");
			CompleteTotal = GetControl<NumberEdit>("CompleteTotal");
			InvoiceMoney = GetControl<NumberEdit>("InvoiceMoney");
			NCompleteTotal = GetControl<NumberEdit>("NCompleteTotal");
			NInvoiceMoney = GetControl<NumberEdit>("NInvoiceMoney");
			entryCode = GetControl<TextEdit>("entryCode");
			Explain = GetControl<XWSelectorEdit>("Explain");
			Comment = GetControl<XWSelectorEdit>("Comment");
			IfInvoice = GetControl<Galbenia.Windows.Controls.CheckBox>("IfInvoice");
			StockInDeadline = GetControl<DateLimitEdit>("StockInDeadline");
			pnlList = GetControl<VPanel>("pnlList");
			customPanel = GetControl<VPanel>("customPanel");
			// These five hotkeys are kept as locals like the first one. Their local names are the
			// only descriptive names they get in this class, and they are not checked against the
			// keys the layout binds.
			Hotkey ctrlShiftF2Hotkey = GetControl<Hotkey>("__hotkey2");
			Hotkey goodsNumberHotkey = GetControl<Hotkey>("__hotkey3");
			Hotkey vipCardHotkey = GetControl<Hotkey>("__hotkey4");
			Hotkey pjtmHotkey = GetControl<Hotkey>("__hotkey5");
			Hotkey rowStateHotkey = GetControl<Hotkey>("__hotkey6");
			Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// Grid column names embed the grid's name and a counter per column type, so the
			// numbers carry no meaning. Changing the column order in the layout could shift which
			// column each local refers to.
			XWSelectorColumn serialColumn = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			XWSelectorColumn ptypeColumn1 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
			XWSelectorColumn ptypeColumn2 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
			XWSelectorColumn itemColumn = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
			DateColumn produceDateColumn = GetControl<DateColumn>("__卍Grid卍dateColumn1");
			DateColumn validDateColumn = GetControl<DateColumn>("__卍Grid卍dateColumn2");
			XWNumberColumn priceColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			XWNumberColumn discountColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			XWNumberColumn discountPriceColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			XWNumberColumn discountTotalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
			XWNumberColumn taxPriceColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
			XWNumberColumn taxTotalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
			// unitColumn is a TextColumn that is used only for its DoubleClick event below; its
			// value is not edited through a handler here.
			TextColumn unitColumn = GetControl<TextColumn>("__卍Grid卍textColumn1");
			XWNumberColumn mQtyColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn7");
			XWNumberColumn curmSalePriceColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn8");
			XWNumberColumn nSaleTotalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn9");
			XWNumberColumn qtyColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn10");
			XWNumberColumn nSalePriceColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn11");
			XWNumberColumn unitRateColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn12");
			XWNumberColumn nQtyColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn13");
			XWNumberColumn curmDiscountPriceColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn14");
			XWNumberColumn nTotalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn15");
			DropDownColumn selectColumn = GetControl<DropDownColumn>("__卍Grid卍dropDownColumn1");
			// The dynamic column is looked up only for its configuration event, not for edits.
			XWDynamicColumn dynamicColumn = GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			XWNumberColumn referPriceColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn16");
			SerialPanel = GetControl<ExpandablePageControl>("SerialPanel");
			SerialPanelRun = GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
			MultAtypeSelect = GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
			Atype = GetControl<XWSelectorEdit>("Atype");
			TotalInmoney = GetControl<NumberEdit>("TotalInmoney");
			Preference = GetControl<NumberEdit>("Preference");
			AfterPreference = GetControl<NumberEdit>("AfterPreference");
			UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
			QueryFilter = GetControl<TextEdit>("QueryFilter");
			QueryPtype = GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
			auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			acReport = GetControl<ReportAction>("acReport");
			SerialPrint = GetControl<XWPrintButton>("SerialPrint");
			printSerial = GetControl<ReportAction>("printSerial");
			SerialPrintNum = GetControl<DropDownEdit>("SerialPrintNum");
			LoadSaleBill = GetControl<Galbenia.Windows.Controls.Button>("LoadSaleBill");
			LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
			LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			btnQueryAtype = GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
			btnQueryTransferAtype = GetControl<Galbenia.Windows.Controls.Button>("btnQueryTransferAtype");
			btnPerformance = GetControl<Galbenia.Windows.Controls.Button>("btnPerformance");
			btnQueryBill = GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
			btnClose = GetControl<CloseButton>("btnClose");

			// The explicit cast throws InvalidCastException if base.Action is some other action
			// type. If base.Action is null, the cast succeeds but the first += below throws
			// NullReferenceException.
			RetailBackBillAction action = (RetailBackBillAction)base.Action;
			// The three form-level events go to the action before any control events, though
			// subscription order has no effect on which event fires first.
			Change += action.doFormChange;
			Closing += action.doFormClose;
			Loaded += action.doLoaded;
			// The grid focus hotkey is wired here, apart from the other five hotkeys that are
			// subscribed further down.
			gridFocusHotkey.Execute += action.doGridFocus;
			Tax.Change += action.doChangeBillTax;
			Discount.Change += action.doChangeBillDiscount;
			VipInput.Click += action.doVipCardInput;
			PricetableBtn.Click += action.ShowPriceRule;
			ShowHeadDetail.Click += action.doShowHeadDetail;
			modifyBill.Click += action.doModiBill;
			RedWord.Click += action.doRedWord;
			btnBillLog.Click += action.dobtnBillLog;
			btnUpFile.Click += action.DoUpFile;
			btnPrintRecord.Click += action.dobtnPrintRecord;
			btnSendMessage.Click += action.doSendMessage;
			btnBillCustom.Click += action.doBillCustom;
			DeleteIsQtyZero.Click += action.DoDeleteIsQtyZero;
			// doDataChange is shared by BillDate, BillCode, Department, StockInDeadline, Grid,
			// TotalInmoney and AfterPreference, so changing that handler changes the reaction to
			// all seven.
			BillDate.Change += action.doDataChange;
			BillCode.Change += action.doDataChange;
			Subsite.Change += action.doStypeChange;
			Btype.Change += action.doBtypeChange;
			// Btype is the only selector with both Change and SelectorSelected subscribed, so
			// picking from its selector can raise two handlers.
			Btype.SelectorSelected += action.doBtypeSelectorSelected;
			Employee.Change += action.doEtypeChange;
			Department.Change += action.doDataChange;
			// Stock uses a dedicated handler rather than the shared doDataChange.
			Stock.Change += action.doSaleBackKtypeChange;
			Currency.Change += action.CurrencyChange;
			ExchangeRate.Change += action.RateChange;
			NCompleteTotal.Change += action.doNCompleteTotalChange;
			NInvoiceMoney.Change += action.doNInvoiceMoneyChange;
			// entryCode reacts only to Enter, not to Change, so typing alone triggers nothing
			// here.
			entryCode.EnterPress += action.DoEntryCodeEnter;
			// Explain and Comment each pair a Change handler with an EnterPress handler, so each
			// is handled both on edit and on Enter.
			Explain.Change += action.doExpDataChange;
			Explain.EnterPress += action.doExpEnterPress;
			Comment.Change += action.doComDataChange;
			Comment.EnterPress += action.doComEnterPress;
			StockInDeadline.Change += action.doDataChange;
			ctrlShiftF2Hotkey.Execute += action.doCtrlShiftF2;
			goodsNumberHotkey.Execute += action.doSelectGoodsNumber;
			// This hotkey and the VipInput button both call doVipCardInput, so the key press and
			// the click run the same code.
			vipCardHotkey.Execute += action.doVipCardInput;
			pjtmHotkey.Execute += action.doPjtm;
			rowStateHotkey.Execute += action.doChangeRowState;
			// The grid subscribes to nine events. RowDeleting and RowDeleted are handled
			// separately, as are SelectionBeforeChanged and SelectionChanged. SelectionChanged
			// goes to doLoadSerial, so moving the selection runs that handler.
			Grid.Change += action.doDataChange;
			Grid.NewRecord += action.doNewRecord;
			Grid.CellBeginEdit += action.doGridCellBeginEdit;
			Grid.RowDoubleClick += action.doDisplayRowSerial;
			Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
			Grid.SelectionChanged += action.doLoadSerial;
			Grid.SummaryChanged += action.doSummaryChanged;
			Grid.RowDeleted += action.doRowDeleted;
			Grid.RowDeleting += action.DoRowDeleting;
			// For the serial column, the shortcut key and double-click share doViewOutSerial, and
			// GetDisplayText lets the action supply the text shown in the cell.
			serialColumn.ShortcutPress += action.doViewOutSerial;
			serialColumn.GetDisplayText += action.doGetSNDisplayText;
			serialColumn.DoubleClick += action.doViewOutSerial;
			// Both ptype selector columns call doPtypeChange, so the handler receives edits from
			// either column.
			ptypeColumn1.Change += action.doPtypeChange;
			ptypeColumn2.Change += action.doPtypeChange;
			itemColumn.Change += action.doItemChange;
			// Edits to the production date column and the validity date column both run
			// doProduceDateOrValidDateEnter.
			produceDateColumn.Change += action.doProduceDateOrValidDateEnter;
			validDateColumn.Change += action.doProduceDateOrValidDateEnter;
			// Each editable price, discount, tax, quantity and total column has its own Change
			// handler, so a new numeric column needs both a lookup above and a subscription here.
			priceColumn.Change += action.doPriceChange;
			discountColumn.Change += action.doDiscountChange;
			discountPriceColumn.Change += action.doDiscountPriceChange;
			discountTotalColumn.Change += action.doDiscountTotalChange;
			taxPriceColumn.Change += action.doTaxPriceChange;
			taxTotalColumn.Change += action.doTaxTotalChange;
			unitColumn.DoubleClick += action.selectUnit;
			// mQtyColumn has both a DoubleClick handler and a Change handler.
			mQtyColumn.DoubleClick += action.doQtyDblClick;
			mQtyColumn.Change += action.doMQtyChange;
			curmSalePriceColumn.Change += action.doCurmSalePriceChange;
			nSaleTotalColumn.Change += action.doNSaleTotalChange;
			qtyColumn.Change += action.doQtyChange;
			nSalePriceColumn.Change += action.doNSalePriceChange;
			unitRateColumn.Change += action.doUnitRateChange;
			nQtyColumn.Change += action.doNQtyChange;
			curmDiscountPriceColumn.Change += action.doCurmDiscountPriceChange;
			nTotalColumn.Change += action.doNTotalChange;
			selectColumn.Change += action.onSelectChange;
			// The dynamic column subscribes only to BeforeNotifyConfig, and its handler's name
			// refers to another action type.
			dynamicColumn.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
			// referPriceColumn supplies display text only; it has no Change handler.
			referPriceColumn.GetDisplayText += action.doNoReferPriceText;
			MultAtypeSelect.Click += action.doMultAtypeSelect;
			// Atype is the only header control using doDataChangeNew instead of doDataChange.
			Atype.Change += action.doDataChangeNew;
			TotalInmoney.Change += action.doDataChange;
			Preference.Change += action.doPreferenceChange;
			AfterPreference.Change += action.doDataChange;
			// Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype, so
			// the two trigger the same query code.
			QueryFilter.EnterPress += action.doMultQueryPtype;
			QueryPtype.Click += action.doMultQueryPtype;
			// The two audit buttons have separate handlers, DoChechBill and DoChechBillProcess,
			// named as they stand.
			auditBill.Click += action.DoChechBill;
			auditBillProcess.Click += action.DoChechBillProcess;
			// acReport subscribes InitDetailList, GetMasterData and BeforeExecute, while
			// printSerial below has no BeforeExecute handler.
			acReport.InitDetailList += action.doInitReportDetailList;
			acReport.GetMasterData += action.doGetReportMasterData;
			acReport.BeforeExecute += action.doReportBeforeExecute;
			printSerial.GetMasterData += action.doGetSerialReportMasterData;
			printSerial.InitDetailList += action.doInitSerialReportDetailList;
			// LoadSaleBill, LoadAuditBill and LoadDraft each have their own handler.
			LoadSaleBill.Click += action.doOldBill;
			LoadAuditBill.Click += action.doLoadAuditBill;
			LoadDraft.Click += action.doLoadDraft;
			// VaildataDraft and VaildataSave share doVaildata. This wiring passes the handler no
			// hint other than the event's sender to tell the two buttons apart.
			VaildataDraft.Click += action.doVaildata;
			VaildataSave.Click += action.doVaildata;
			// btnQueryAtype and btnQueryTransferAtype both run doQueryAuditAtype, so the same rule
			// about the sender applies.
			btnQueryAtype.Click += action.doQueryAuditAtype;
			btnQueryTransferAtype.Click += action.doQueryAuditAtype;
			btnPerformance.Click += action.doPerformance;
			btnQueryBill.Click += action.doQueryBill;
		}

		/// <summary>
		/// The constructor does no setup. The controls and fields are only available once
		/// InitializeAction has run.
		/// </summary>
		public RetailBackBillForm()
		{
		}
	}
}
