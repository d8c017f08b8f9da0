/*
 * Wires a bill-entry form's named controls to typed fields and routes their events to an
 * AppraisalInStockBillAction. InitializeAction first looks up each control by its string key
 * through GetControl, keeping most in fields and holding hotkeys, grid columns and one report
 * action only as locals. It then casts the form's Action to that action type and subscribes its
 * methods to form, header, menu, grid, column, hotkey and report events. The form holds no
 * handling logic itself, and several action methods are bound to more than one control, so one
 * handler may receive events from different sources.
 */
#pragma warning disable
namespace CarpaClient.Vch
{
	using System;
	using Carpa;
	using CarpaClient;
	using CarpaClient.Controls;
	using Galbenia.Windows.Controls;
	using CarpaClient.Utils;
	using System.Windows;

	/// <summary>
	/// Form subclass whose state is its control fields; the event behaviour lives in the action
	/// object that InitializeAction takes from the inherited Action property.
	/// </summary>
	public class AppraisalInStockBillForm : global::Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// Each field below is assigned once in InitializeAction from GetControl with a key equal
		/// to the field's own name, so renaming a field without changing the key still works, but
		/// changing the key changes which control is bound.
		/// </summary>
		internal Label lblTitle;
		/// <summary>
		/// Hidden fields get no event handlers here; they only carry values on the form that other
		/// code can read or set.
		/// </summary>
		internal HiddenField BillType;
		internal HiddenField DefaultQty;
		internal HiddenField BillNumberId;
		internal HiddenField CheckIndex;
		internal HiddenField hdnGridReadOnly;
		internal HiddenField hdnMngSerial;
		internal HiddenField GridType;
		internal HiddenField PriceTrack;
		internal HiddenField DoubleUnit;
		internal HiddenField Costing;
		internal HiddenField IfMultiCode;
		internal HiddenField PrintOrder;
		internal HiddenField PrintDraft;
		internal HiddenField UserConfig;
		internal HiddenField StartDate;
		internal HiddenField EndDate;
		internal HiddenField MultAtype;
		/// <summary>
		/// TextLabel fields are display-only; like the hidden fields, none of them is subscribed to
		/// an event in this class.
		/// </summary>
		internal TextLabel BtypeArAp;
		internal HiddenField ktypeinfo;
		internal HiddenField btypePrint;
		internal HiddenField isini;
		internal HiddenField isyapi;
		internal HiddenField yapiorderid;
		internal TextLabel Checke;
		internal TextLabel UpdateE;
		internal TextLabel Checker;
		internal TextLabel Tallyer;
		/// <summary>
		/// Tax and Discount are bill-level number editors; their Change events go to the action's
		/// bill-tax and bill-discount handlers.
		/// </summary>
		internal NumberEdit Tax;
		internal NumberEdit Discount;
		internal Button btnAllDiscount;
		internal DropDownEdit PriceType;
		/// <summary>
		/// BillAssistant and pmDropDown are kept as fields but get no handlers here; the menu items
		/// that follow are subscribed one by one by their Click events.
		/// </summary>
		internal XWMenuButton BillAssistant;
		internal PopupMenu pmDropDown;
		internal MenuItem StockQtyInTime;
		internal MenuItem StockPriceInfo;
		internal MenuItem ptypeDetail;
		internal MenuItem ShowHeadDetail;
		internal MenuItem mbarPrint;
		internal MenuItem ImportBill;
		internal MenuItem PriceAdjust;
		internal MenuItem contrastMenu;
		internal MenuItem buypriceAnalysis;
		internal MenuItem VirtualKcXj;
		internal MenuItem VkInof;
		internal MenuItem HisSaleInof;
		internal MenuItem HistoryBj;
		internal MenuItem HistoryOrder;
		internal MenuItem modifyBill;
		internal MenuItem RedWord;
		internal MenuItem btnExplain;
		internal MenuItem btnBillLog;
		internal MenuItem btnUpFile;
		internal MenuItem btnPrintRecord;
		internal MenuItem btnImport;
		internal MenuItem LoadQuoteAskBill;
		internal MenuItem btnAddPrintCount;
		internal MenuItem btnBillCustom;
		internal MenuItem btnSendMessage;
		internal MenuItem RefreashAccountQty;
		internal MenuItem DeleteIsQtyZero;
		/// <summary>
		/// FlowPanelParent and FlowPanel are looked up but get no handlers here; the header editors
		/// listed after them are the ones wired below.
		/// </summary>
		internal VPanel FlowPanelParent;
		internal FlowPanel FlowPanel;
		internal DateEdit BillDate;
		internal TextEdit BillCode;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit Btype;
		internal XWSelectorEdit Denominated;
		internal XWSelectorEdit Employee;
		internal XWSelectorEdit Department;
		internal XWSelectorEdit Stock;
		internal DropDownEdit Currency;
		internal NumberEdit ExchangeRate;
		internal DateLimitEdit AlertDay;
		internal XWSelectorEdit Explain;
		internal XWSelectorEdit Comment;
		internal XWSelectorEdit Atypeid1CanSelect;
		internal CheckBox IfInvoice;
		internal TextEdit Contrast;
		internal TextEdit entryCode;
		internal NumberEdit CompleteTotal;
		internal NumberEdit InvoiceMoney;
		internal NumberEdit NCompleteTotal;
		internal NumberEdit NInvoiceMoney;
		internal DateLimitEdit StockInDeadline;
		/// <summary>
		/// pnlList and customPanel are containers reached by name with no events attached in this
		/// class.
		/// </summary>
		internal VPanel pnlList;
		/// <summary>
		/// Grid is the detail-line grid; its column controls are not fields but locals fetched by
		/// key inside InitializeAction after Grid itself is looked up.
		/// </summary>
		internal FXGrid Grid;
		/// <summary>
		/// SerialPanel and SerialPanelRun are fetched by key but get no handlers in this class.
		/// </summary>
		internal ExpandablePageControl SerialPanel;
		internal Run SerialPanelRun;
		internal VPanel customPanel;
		internal TextEdit ShowAllDiscount;
		internal DropDownEdit UserCodeOrFullName;
		internal TextEdit QueryFilter;
		internal Button QueryPtype;
		internal Button auditBill;
		internal Button auditBillProcess;
		/// <summary>
		/// btnPrint and SerialPrint are print buttons; the report events that feed them are
		/// subscribed on acReport and on the local __reportAction1, not on these buttons.
		/// </summary>
		internal XWPrintButton btnPrint;
		/// <summary>
		/// acReport supplies master data and detail lists through two action callbacks subscribed
		/// near the end of InitializeAction.
		/// </summary>
		internal ReportAction acReport;
		internal XWPrintButton SerialPrint;
		internal DropDownEdit SerialPrintNum;
		internal Button LoadAuditBill;
		internal Button LoadOrder;
		internal Button LoadDraft;
		internal Button VaildataDraft;
		internal Button VaildataSave;
		internal Button btnQueryAtype;
		internal Button btnQueryBill;
		internal Button Import;
		/// <summary>
		/// btnClose gets no handler here; the form's own Closing event is what goes to the action's
		/// close handler.
		/// </summary>
		internal CloseButton btnClose;
		/// <summary>
		/// Runs the lookups first and all subscriptions after, because each += needs the control
		/// reference already assigned; each += also adds a new subscription, so running this method
		/// again on the same controls would make every handler fire once per run.
		/// </summary>
		protected override void InitializeAction()
		{
			// Field lookups run in declaration order; the only dependency among them is that Grid
			// is fetched before any of its columns.
			lblTitle = this.GetControl<Label>("lblTitle");
			BillType = this.GetControl<HiddenField>("BillType");
			DefaultQty = this.GetControl<HiddenField>("DefaultQty");
			BillNumberId = this.GetControl<HiddenField>("BillNumberId");
			CheckIndex = this.GetControl<HiddenField>("CheckIndex");
			hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
			hdnMngSerial = this.GetControl<HiddenField>("hdnMngSerial");
			GridType = this.GetControl<HiddenField>("GridType");
			PriceTrack = this.GetControl<HiddenField>("PriceTrack");
			DoubleUnit = this.GetControl<HiddenField>("DoubleUnit");
			Costing = this.GetControl<HiddenField>("Costing");
			IfMultiCode = this.GetControl<HiddenField>("IfMultiCode");
			PrintOrder = this.GetControl<HiddenField>("PrintOrder");
			PrintDraft = this.GetControl<HiddenField>("PrintDraft");
			// UserConfig and Stock are assigned through this., which refers to the same fields as
			// the unqualified assignments around them.
			this.UserConfig = this.GetControl<HiddenField>("UserConfig");
			StartDate = this.GetControl<HiddenField>("StartDate");
			EndDate = this.GetControl<HiddenField>("EndDate");
			MultAtype = this.GetControl<HiddenField>("MultAtype");
			BtypeArAp = this.GetControl<TextLabel>("BtypeArAp");
			ktypeinfo = this.GetControl<HiddenField>("ktypeinfo");
			btypePrint = this.GetControl<HiddenField>("btypePrint");
			isini = this.GetControl<HiddenField>("isini");
			isyapi = this.GetControl<HiddenField>("isyapi");
			yapiorderid = this.GetControl<HiddenField>("yapiorderid");
			Checke = this.GetControl<TextLabel>("Checke");
			UpdateE = this.GetControl<TextLabel>("UpdateE");
			Checker = this.GetControl<TextLabel>("Checker");
			Tallyer = this.GetControl<TextLabel>("Tallyer");
			Tax = this.GetControl<NumberEdit>("Tax");
			Discount = this.GetControl<NumberEdit>("Discount");
			btnAllDiscount = this.GetControl<Button>("btnAllDiscount");
			PriceType = this.GetControl<DropDownEdit>("PriceType");
			BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
			pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
			StockQtyInTime = this.GetControl<MenuItem>("StockQtyInTime");
			StockPriceInfo = this.GetControl<MenuItem>("StockPriceInfo");
			ptypeDetail = this.GetControl<MenuItem>("ptypeDetail");
			ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
			mbarPrint = this.GetControl<MenuItem>("mbarPrint");
			ImportBill = this.GetControl<MenuItem>("ImportBill");
			PriceAdjust = this.GetControl<MenuItem>("PriceAdjust");
			contrastMenu = this.GetControl<MenuItem>("contrastMenu");
			buypriceAnalysis = this.GetControl<MenuItem>("buypriceAnalysis");
			VirtualKcXj = this.GetControl<MenuItem>("VirtualKcXj");
			VkInof = this.GetControl<MenuItem>("VkInof");
			HisSaleInof = this.GetControl<MenuItem>("HisSaleInof");
			HistoryBj = this.GetControl<MenuItem>("HistoryBj");
			HistoryOrder = this.GetControl<MenuItem>("HistoryOrder");
			modifyBill = this.GetControl<MenuItem>("modifyBill");
			RedWord = this.GetControl<MenuItem>("RedWord");
			btnExplain = this.GetControl<MenuItem>("btnExplain");
			btnBillLog = this.GetControl<MenuItem>("btnBillLog");
			btnUpFile = this.GetControl<MenuItem>("btnUpFile");
			btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
			btnImport = this.GetControl<MenuItem>("btnImport");
			LoadQuoteAskBill = this.GetControl<MenuItem>("LoadQuoteAskBill");
			btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
			btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
			btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
			RefreashAccountQty = this.GetControl<MenuItem>("RefreashAccountQty");
			DeleteIsQtyZero = this.GetControl<MenuItem>("DeleteIsQtyZero");
			FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
			FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
			BillDate = this.GetControl<DateEdit>("BillDate");
			BillCode = this.GetControl<TextEdit>("BillCode");
			Subsite = this.GetControl<XWSelectorEdit>("Subsite");
			Btype = this.GetControl<XWSelectorEdit>("Btype");
			Denominated = this.GetControl<XWSelectorEdit>("Denominated");
			Employee = this.GetControl<XWSelectorEdit>("Employee");
			Department = this.GetControl<XWSelectorEdit>("Department");
			this.Stock = this.GetControl<XWSelectorEdit>("Stock");
			Currency = this.GetControl<DropDownEdit>("Currency");
			ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
			AlertDay = this.GetControl<DateLimitEdit>("AlertDay");
			Explain = this.GetControl<XWSelectorEdit>("Explain");
			Comment = this.GetControl<XWSelectorEdit>("Comment");
			Atypeid1CanSelect = this.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
			IfInvoice = this.GetControl<CheckBox>("IfInvoice");
			Contrast = this.GetControl<TextEdit>("Contrast");
			entryCode = this.GetControl<TextEdit>("entryCode");
			CompleteTotal = this.GetControl<NumberEdit>("CompleteTotal");
			InvoiceMoney = this.GetControl<NumberEdit>("InvoiceMoney");
            NCompleteTotal = this.GetControl<NumberEdit>("NCompleteTotal");
            NInvoiceMoney = this.GetControl<NumberEdit>("NInvoiceMoney");
			StockInDeadline = this.GetControl<DateLimitEdit>("StockInDeadline");
			pnlList = this.GetControl<VPanel>("pnlList");
			customPanel = this.GetControl<VPanel>("customPanel");
			// Fifteen hotkeys are fetched by numbered keys and kept only as locals; after this
			// method the subscriptions made below are the only link from them to the action.
			Hotkey Hotkey = this.GetControl<Hotkey>("__hotkey1");
			Hotkey Hotkey2 = this.GetControl<Hotkey>("__hotkey2");
			Hotkey Hotkey3 = this.GetControl<Hotkey>("__hotkey3");
			Hotkey Hotkey4 = this.GetControl<Hotkey>("__hotkey4");
			Hotkey Hotkey5 = this.GetControl<Hotkey>("__hotkey5");
			Hotkey Hotkey6 = this.GetControl<Hotkey>("__hotkey6");
			Hotkey Hotkey7 = this.GetControl<Hotkey>("__hotkey7");
			Hotkey Hotkey8 = this.GetControl<Hotkey>("__hotkey8");
			Hotkey Hotkey9 = this.GetControl<Hotkey>("__hotkey9");
			Hotkey Hotkey10 = this.GetControl<Hotkey>("__hotkey10");
			Hotkey Hotkey11 = this.GetControl<Hotkey>("__hotkey11");
			Hotkey Hotkey12 = this.GetControl<Hotkey>("__hotkey12");
			Hotkey Hotkey13 = this.GetControl<Hotkey>("__hotkey13");
			Hotkey Hotkey14 = this.GetControl<Hotkey>("__hotkey14");
			Hotkey Hotkey15 = this.GetControl<Hotkey>("__hotkey15");
			Grid = this.GetControl<FXGrid>("Grid");
			// Grid columns are fetched by composite keys containing the grid name and are kept as
			// locals, so their numbering here decides which action handler each column gets below.
			XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
			XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
			XWSelectorColumn __卍Grid卍xWSelectorColumn4 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
			XWSelectorColumn __卍Grid卍xWSelectorColumn5 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
			DateColumn __卍Grid卍dateColumn1 = this.GetControl<DateColumn>("__卍Grid卍dateColumn1");
			DateColumn __卍Grid卍dateColumn2 = this.GetControl<DateColumn>("__卍Grid卍dateColumn2");
			TextColumn __卍Grid卍textColumn1 = this.GetControl<TextColumn>("__卍Grid卍textColumn1");
			TextColumn __卍Grid卍textColumn2 = this.GetControl<TextColumn>("__卍Grid卍textColumn2");
			XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			XWNumberColumn __卍Grid卍xWNumberColumn4 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
			XWNumberColumn __卍Grid卍xWNumberColumn5 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
			XWNumberColumn __卍Grid卍xWNumberColumn6 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
			XWNumberColumn __卍Grid卍xWNumberColumn7 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn7");
			XWNumberColumn __卍Grid卍xWNumberColumn8 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn8");
			XWNumberColumn __卍Grid卍xWNumberColumn9 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn9");
			XWNumberColumn __卍Grid卍xWNumberColumn10 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn10");
			XWNumberColumn __卍Grid卍xWNumberColumn11 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn11");
			XWNumberColumn __卍Grid卍xWNumberColumn12 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn12");
			XWNumberColumn __卍Grid卍xWNumberColumn13 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn13");
			XWNumberColumn __卍Grid卍xWNumberColumn14 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn14");
			XWNumberColumn __卍Grid卍xWNumberColumn15 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn15");
			XWNumberColumn __卍Grid卍xWNumberColumn16 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn16");
			XWNumberColumn __卍Grid卍xWNumberColumn17 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn17");
			XWNumberColumn __卍Grid卍xWNumberColumn18 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn18");
			XWNumberColumn __卍Grid卍xWNumberColumn19 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn19");
			XWNumberColumn __卍Grid卍xWNumberColumn20 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn20");
			XWNumberColumn __卍Grid卍xWNumberColumn21 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn21");
			XWNumberColumn __卍Grid卍xWNumberColumn22 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn22");
			XWNumberColumn __卍Grid卍xWNumberColumn23 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn23");
			// The dynamic column, drop-down column, sixth selector column and row-delete column
			// each get exactly one handler below.
			XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			DropDownColumn __卍Grid卍dropDownColumn1 = this.GetControl<DropDownColumn>("__卍Grid卍dropDownColumn1");
			XWSelectorColumn __卍Grid卍xWSelectorColumn6 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
			RowDeleteColumn __卍Grid卍rowDeleteColumn1 = this.GetControl<RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
			// SerialPanel and the print controls that follow are looked up after the grid columns;
			// none of them depends on the columns.
			SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
			SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
			ShowAllDiscount = this.GetControl<TextEdit>("ShowAllDiscount");
			UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
			QueryFilter = this.GetControl<TextEdit>("QueryFilter");
			QueryPtype = this.GetControl<Button>("QueryPtype");
			auditBill = this.GetControl<Button>("auditBill");
			auditBillProcess = this.GetControl<Button>("auditBillProcess");
			btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			acReport = this.GetControl<ReportAction>("acReport");
			SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
			// __reportAction1 is a second report action kept only as a local; it receives the
			// serial-report callbacks, while acReport receives the main report callbacks.
			ReportAction __reportAction1 = this.GetControl<ReportAction>("__reportAction1");
			SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
			LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
			LoadOrder = this.GetControl<Button>("LoadOrder");
			LoadDraft = this.GetControl<Button>("LoadDraft");
			VaildataDraft = this.GetControl<Button>("VaildataDraft");
			VaildataSave = this.GetControl<Button>("VaildataSave");
			btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
			btnQueryBill = this.GetControl<Button>("btnQueryBill");
			Import = this.GetControl<Button>("Import");
			btnClose = this.GetControl<CloseButton>("btnClose");
			// Explicit cast: if Action is not an AppraisalInStockBillAction it throws
			// InvalidCastException here, before any handler is attached.
			AppraisalInStockBillAction Action = (AppraisalInStockBillAction)this.Action;
			// Form-level events: loading triggers order-bill loading, any form change goes to
			// doFormChange, and closing goes to doFormClose.
			Loaded += Action.NavLoadOrderBill;
			Change += Action.doFormChange;
			Closing += Action.doFormClose;
			// Bill-level tax and discount edits have separate handlers from the per-line tax and
			// discount columns wired further down.
			Tax.Change += Action.doChangeBillTax;
			Discount.Change += Action.doChangeBillDiscount;
			btnAllDiscount.Click += Action.doAllDiscount;
			// Each menu item's Click maps to a distinct action method; no menu handler is shared
			// with another control.
			StockQtyInTime.Click += Action.doStockQtyInTime;
			StockPriceInfo.Click += Action.doPmPriceInfo;
			ptypeDetail.Click += Action.DoPtypeDetailClick;
			ShowHeadDetail.Click += Action.doShowHeadDetail;
			mbarPrint.Click += Action.doMulBarPrint;
			ImportBill.Click += Action.doImportBill;
			PriceAdjust.Click += Action.doPriceAdjust;
			contrastMenu.Click += Action.DoContrastClick;
			buypriceAnalysis.Click += Action.doBuyPriceAnalysis;
			VirtualKcXj.Click += Action.doHistoryKcXj;
			VkInof.Click += Action.doShowVkInfo;
			HisSaleInof.Click += Action.doShowHisSaleInfo;
			HistoryBj.Click += Action.doHistoryBj;
			HistoryOrder.Click += Action.doHistoryOrder;
			modifyBill.Click += Action.doModiBill;
			RedWord.Click += Action.doRedWord;
			btnExplain.Click += Action.doBtnExplain;
			btnBillLog.Click += Action.dobtnBillLog;
			btnUpFile.Click += Action.DoUpFile;
			btnPrintRecord.Click += Action.dobtnPrintRecord;
			btnImport.Click += Action.doImport;
			LoadQuoteAskBill.Click += Action.doLoadAskBill;
			btnAddPrintCount.Click += Action.doAddPrintCount;
			btnBillCustom.Click += Action.doBillCustom;
			btnSendMessage.Click += Action.doSendMessage;
			RefreashAccountQty.Click += Action.DoRefreashAccountQty;
			DeleteIsQtyZero.Click += Action.DoDeleteIsQtyZero;
			// doDataChange is shared by BillDate, BillCode, Department, AlertDay, StockInDeadline
			// and Grid.Change, so it is the common handler for edits that need no field-specific
			// reaction.
			BillDate.Change += Action.doDataChange;
			BillCode.Change += Action.doDataChange;
			// Subsite changes go to doStypeChange, a handler separate from the one for the stock
			// selector below.
			Subsite.Change += Action.doStypeChange;
			Btype.Change += Action.doBtypeChange;
			// Btype and Denominated share both doBtypeSelectorSelected and doBtypeChange, so a
			// selection in either selector runs the same two handlers.
			Btype.SelectorSelected += Action.doBtypeSelectorSelected;
			Denominated.SelectorSelected += Action.doBtypeSelectorSelected;
			Denominated.Change += Action.doBtypeChange;
			Employee.Change += Action.doEtypeChange;
			Department.Change += Action.doDataChange;
			// The Stock header selector goes to doBuyKtypeChange, while the first grid selector
			// column goes to doGridStockChange; header and line stock changes are handled apart.
			this.Stock.Change += Action.doBuyKtypeChange;
			// Currency and ExchangeRate each have their own handler.
			Currency.Change += Action.CurrencyChange;
			ExchangeRate.Change += Action.RateChange;
			AlertDay.Change += Action.doDataChange;
			// Explain and Comment each pair a Change handler with an EnterPress handler, while
			// Contrast and entryCode react only to Enter.
			Explain.Change += Action.doExpDataChange;
			Explain.EnterPress += Action.doExpEnterPress;
			Comment.Change += Action.doComDataChange;
			Comment.EnterPress += Action.doComEnterPress;
			Contrast.EnterPress += Action.DoContrastEnter;
			entryCode.EnterPress += Action.DoEntryCodeEnter;
			// NCompleteTotal and NInvoiceMoney each have their own Change handler instead of the
			// shared doDataChange, unlike CompleteTotal and InvoiceMoney, which get no handler
			// here.
			NCompleteTotal.Change += Action.doNCompleteTotalChange;
			NInvoiceMoney.Change += Action.doNInvoiceMoneyChange;
			StockInDeadline.Change += Action.doDataChange;
			// Hotkey events go to action methods; Hotkey2 and Hotkey6 are both bound to doPjtm, so
			// two keys trigger the same action.
			Hotkey.Execute += Action.doSsFocus;
			Hotkey2.Execute += Action.doPjtm;
			Hotkey3.Execute += Action.doGridFocus;
			// Hotkey4 goes to doAuditBill, which is a different method from DoChechBill bound to
			// the auditBill button later.
			Hotkey4.Execute += Action.doAuditBill;
			Hotkey5.Execute += Action.doTmdh;
			Hotkey6.Execute += Action.doPjtm;
			Hotkey7.Execute += Action.doChangeRowState;
			Hotkey8.Execute += Action.doBdMl;
			Hotkey9.Execute += Action.doXyed;
			Hotkey10.Execute += Action.doJgtz;
			Hotkey11.Execute += Action.doKcfb;
			Hotkey12.Execute += Action.doKlFocus;
			Hotkey13.Execute += Action.doSelPrice;
			Hotkey14.Execute += Action.doGetBtypeArAp;
			Hotkey15.Execute += Action.doLsxsqk;
			// Grid events: new rows, cell edit start, selection about to change, row double-click,
			// data change, summary change, selection change and row deletion each go to one action
			// method.
			Grid.NewRecord += Action.doNewRecord;
			Grid.CellBeginEdit += Action.doGridCellBeginEdit;
			Grid.SelectionBeforeChanged += Action.doSelectionBeforeChanged;
			Grid.RowDoubleClick += Action.doDisplayRowSerial;
			Grid.Change += Action.doDataChange;
			Grid.SummaryChanged += Action.doSummaryChanged;
			// After a selection change doLoadSerial runs, while doSelectionBeforeChanged runs
			// before it, so the action can act on the old row first and then load for the new one.
			Grid.SelectionChanged += Action.doLoadSerial;
			// Grid.RowDeleted goes to doRowDeleted, while the row-delete column's Click goes to
			// onRowDelete, so the column click and the row deletion reach the action through
			// separate handlers.
			Grid.RowDeleted += Action.doRowDeleted;
			// Selector column 1 goes to doGridStockChange, column 2 to doCargoInfoChange, columns
			// 3 and 4 both to doPtypeChange, and column 5 to doItemChange.
			__卍Grid卍xWSelectorColumn1.Change += Action.doGridStockChange;
			__卍Grid卍xWSelectorColumn2.Change += Action.doCargoInfoChange;
			__卍Grid卍xWSelectorColumn3.Change += Action.doPtypeChange;
			__卍Grid卍xWSelectorColumn4.Change += Action.doPtypeChange;
			__卍Grid卍xWSelectorColumn5.Change += Action.doItemChange;
			// Both date columns share doProduceDateOrValidDateEnter on LostFocus, but each has its
			// own Change handler.
			__卍Grid卍dateColumn1.LostFocus += Action.doProduceDateOrValidDateEnter;
			__卍Grid卍dateColumn1.Change += Action.doProduceDateInfoChange;
			__卍Grid卍dateColumn2.LostFocus += Action.doProduceDateOrValidDateEnter;
			__卍Grid卍dateColumn2.Change += Action.doValidDateChange;
			// textColumn1 reacts to Change, while textColumn2 only reacts to DoubleClick through
			// selectUnit.
			__卍Grid卍textColumn1.Change += Action.doGoodsNumberChange;
			__卍Grid卍textColumn2.DoubleClick += Action.selectUnit;
			// Number-column Change handlers are mostly one per column; columns 10 and 11 share
			// doInvoiceQtyChange and columns 12 and 13 share doGridNInvoiceMoneyChange.
			__卍Grid卍xWNumberColumn1.Change += Action.doMQtyChange;
			__卍Grid卍xWNumberColumn2.DoubleClick += Action.doSelectPrice;
			// doNoCostDisplayText supplies display text for columns 2, 3, 5, 14, 15 and 17 through
			// 23, twelve columns in all, so changing that handler changes how all of them render.
			__卍Grid卍xWNumberColumn2.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn2.Change += Action.doCurmSalePriceChange;
			__卍Grid卍xWNumberColumn3.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn3.Change += Action.doNSaleTotalChange;
			__卍Grid卍xWNumberColumn4.Change += Action.doQtyChange;
			__卍Grid卍xWNumberColumn5.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn5.Change += Action.doNSalePriceChange;
			__卍Grid卍xWNumberColumn6.Change += Action.doUnitRateChange;
			__卍Grid卍xWNumberColumn7.Change += Action.doNQtyChange;
			__卍Grid卍xWNumberColumn8.Change += Action.doDiscountChange;
			__卍Grid卍xWNumberColumn9.Change += Action.doCompleteQtyChange;
			__卍Grid卍xWNumberColumn10.Change += Action.doInvoiceQtyChange;
			__卍Grid卍xWNumberColumn11.Change += Action.doInvoiceQtyChange;
			__卍Grid卍xWNumberColumn12.Change += Action.doGridNInvoiceMoneyChange;
			__卍Grid卍xWNumberColumn13.Change += Action.doGridNInvoiceMoneyChange;
			__卍Grid卍xWNumberColumn14.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn14.Change += Action.doCurmDiscountPriceChange;
			__卍Grid卍xWNumberColumn15.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn15.Change += Action.doNTotalChange;
			__卍Grid卍xWNumberColumn16.Change += Action.doTaxChange;
			__卍Grid卍xWNumberColumn17.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn17.Change += Action.doCurmTaxPriceChange;
			// Column 17 is the only column with three subscriptions: display text, Change and
			// DoubleClick.
			__卍Grid卍xWNumberColumn17.DoubleClick += Action.doSelectCurmTaxPriceByBuyBills;
			__卍Grid卍xWNumberColumn18.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn18.Change += Action.doNTaxMoneyChange;
			__卍Grid卍xWNumberColumn19.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn19.Change += Action.doNTaxTotalChange;
			// Columns 20 to 23 get only the display-text handler and no Change handler here.
			__卍Grid卍xWNumberColumn20.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn21.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn22.GetDisplayText += Action.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn23.GetDisplayText += Action.doNoCostDisplayText;
			// The dynamic column's BeforeNotifyConfig goes to a handler named for another bill
			// action, SaleBillAction_BeforeNotifyConfig.
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += Action.SaleBillAction_BeforeNotifyConfig;
			__卍Grid卍dropDownColumn1.Change += Action.onSelectChange;
			// The sixth selector column gets only a display-text handler.
			__卍Grid卍xWSelectorColumn6.GetDisplayText += Action.doGetSNDisplayText;
			__卍Grid卍rowDeleteColumn1.Click += Action.onRowDelete;
			// Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype.
			QueryFilter.EnterPress += Action.doMultQueryPtype;
			QueryPtype.Click += Action.doMultQueryPtype;
			// auditBill and auditBillProcess go to two separate action methods.
			auditBill.Click += Action.DoChechBill;
			auditBillProcess.Click += Action.DoChechBillProcess;
			// acReport and __reportAction1 each get an InitDetailList and a GetMasterData
			// callback; the main report and the serial report read their data through different
			// action methods.
			acReport.InitDetailList += Action.doInitReportDetailList;
			acReport.GetMasterData += Action.doGetReportMasterData;
			__reportAction1.GetMasterData += Action.doGetSerialReportMasterData;
			__reportAction1.InitDetailList += Action.doInitSerialReportDetailList;
			LoadAuditBill.Click += Action.doLoadAuditBill;
			LoadOrder.Click += Action.doLoadOrder;
			LoadDraft.Click += Action.doLoadDraft;
			// VaildataDraft and VaildataSave both run doVaildata.
			VaildataDraft.Click += Action.doVaildata;
			VaildataSave.Click += Action.doVaildata;
			btnQueryAtype.Click += Action.doQueryAuditAtype;
			btnQueryBill.Click += Action.doQueryBill;
			// Import is the last subscription; adding new controls needs both a lookup above and a
			// subscription in this section.
			Import.Click += Action.ImportData;
		}
	}
}
