/*
 * Binds the controls of a repair bill form to typed fields and routes their events to a
 * RepairSelfBillAction. InitializeAction first fetches every control by name through GetControl.
 * It then casts the form's Action to RepairSelfBillAction and subscribes that object's methods to
 * form, menu, editor, grid, column, button and report events. The form itself only looks up
 * controls and attaches handlers; what each event does is decided by the action's methods. The
 * lookups must come before the subscriptions, because each subscription dereferences the field or
 * local filled by its lookup.
 */
using System;
using System.Diagnostics;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch { 
	/// <summary>
	/// Form holding the controls as fields and wiring them to the action in InitializeAction. The
	/// fields are internal, so any code in the same assembly can read them.
	/// </summary>
	public class RepairSelfBillForm : Form {
		// 控件实例
		internal HiddenField BillType;
		/// <summary>
		/// No handlers are attached to the hidden fields in this form, so they are only fetched
		/// here.
		/// </summary>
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
		internal HiddenField JieJianBillNumberId;
		internal HiddenField JieJianId;
		internal HiddenField ifyearbill;
		/// <summary>
		/// The four labels get no event handlers here.
		/// </summary>
		internal TextLabel Checke;				//  审核人
		internal TextLabel UpdateE;				//  修改人
		internal TextLabel Checker;
		internal TextLabel Tallyer;				//  制单人
		/// <summary>
		/// BillAssistant and pmDropDown are fetched but get no handlers in this form; the menu
		/// items below do.
		/// </summary>
		internal XWMenuButton BillAssistant;
		internal PopupMenu pmDropDown;
		/// <summary>
		/// Each of these menu items gets exactly one Click handler in InitializeAction.
		/// </summary>
		internal MenuItem ShowHeadDetail;
		internal MenuItem modifyBill;
		internal MenuItem RedWord;
		internal MenuItem btnBillLog;				//  单据日志
		internal MenuItem btnUpFile;				//  上传附件
		internal MenuItem btnPrintRecord;				//  打印纪录
		internal MenuItem btnAddPrintCount;				//  增加打印次数
		internal MenuItem btnBillCustom;				//  单据自定义
		internal MenuItem btnSendMessage;				//  发送信息
		internal VPanel FlowPanelParent;
		internal FlowPanel FlowPanel;
		/// <summary>
		/// Header editors. Most of their Change events go to the shared doDataChange; Subsite,
		/// Btype, Employee, Currency, StockOut, Explain and Comment have their own handlers.
		/// </summary>
		internal DateEdit BillDate;
		internal TextEdit BillCode;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit Btype;
		internal XWSelectorEdit Denominated;
		internal XWSelectorEdit Employee;
		internal XWSelectorEdit Department;
		internal XWSelectorEdit Stock3;
		internal DropDownEdit Currency;
		internal TextEdit ExchangeRate;
		internal XWSelectorEdit Ptype;
		internal TextEdit Serial;
		internal TextEdit JieJianCode;
		internal DateEdit BuyDate;
		internal TextEdit ErrDes;
		internal XWSelectorEdit WxMan;
		internal XWSelectorEdit StockOut;
		internal XWSelectorEdit StockIn;
		internal XWSelectorEdit Explain;
		internal XWSelectorEdit Comment;
		internal TextEdit entryCode;
		internal TextEdit entryCodeOut;
		internal TextEdit entryCodeIn;
		internal VPanel pnlList;
		internal VPanel customPanel;
		/// <summary>
		/// GridOut is typed as CarpaClient.Controls.FXGrid while GridIn is an XWGrid. Both get the
		/// same set of row and selection handlers, but only GridOut has SummaryChanged subscribed.
		/// </summary>
		internal CarpaClient.Controls.FXGrid GridOut;
		internal XWGrid GridIn;
		/// <summary>
		/// SerialPanel and SerialPanelRun are fetched without any handlers being attached.
		/// </summary>
		internal ExpandablePageControl SerialPanel;
		internal Run SerialPanelRun;
		/// <summary>
		/// Total feeds doDataChange, while WxTotal and TotalMoney each have a dedicated Change
		/// handler.
		/// </summary>
		internal NumberEdit Total;
		internal NumberEdit WxTotal;
		internal NumberEdit TotalMoney;
		internal DropDownEdit GridSelect;
		internal DropDownEdit UserCodeOrFullName;
		internal TextEdit QueryFilter;
		internal Button QueryPtype;
		internal Button auditBill;
		internal Button auditBillProcess;
		internal XWPrintButton btnPrint;
		/// <summary>
		/// acReport has three report events wired. The second report action, fetched only as a
		/// local, has two.
		/// </summary>
		internal ReportAction acReport;
		internal XWPrintButton SerialPrint;
		internal DropDownEdit SerialPrintNum;
		internal Button LoadAuditBill;
		internal Button LoadReceive;
		internal Button LoadDraft;
		internal Button VaildataDraft;
		internal Button VaildataSave;
		internal Button btnQueryAtype;
		internal CloseButton btnClose;
		
		/// <summary>
		/// The attribute makes the debugger step over this method by default.
		/// </summary>
		[DebuggerNonUserCode]
		protected override void InitializeAction() { 
				BillType = GetControl<HiddenField>("BillType");
				DefaultQty = GetControl<HiddenField>("DefaultQty");
				BillNumberId = GetControl<HiddenField>("BillNumberId");
				CheckIndex = GetControl<HiddenField>("CheckIndex");
				hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
				hdnMngSerial = GetControl<HiddenField>("hdnMngSerial");
				GridType = GetControl<HiddenField>("GridType");
				PriceTrack = GetControl<HiddenField>("PriceTrack");
				DoubleUnit = GetControl<HiddenField>("DoubleUnit");
				Costing = GetControl<HiddenField>("Costing");
				IfMultiCode = GetControl<HiddenField>("IfMultiCode");
				PrintOrder = GetControl<HiddenField>("PrintOrder");
				PrintDraft = GetControl<HiddenField>("PrintDraft");
				UserConfig = GetControl<HiddenField>("UserConfig");
				JieJianBillNumberId = GetControl<HiddenField>("JieJianBillNumberId");
				JieJianId = GetControl<HiddenField>("JieJianId");
				ifyearbill = GetControl<HiddenField>("ifyearbill");
				Checke = GetControl<TextLabel>("Checke");
				UpdateE = GetControl<TextLabel>("UpdateE");
				Checker = GetControl<TextLabel>("Checker");
				Tallyer = GetControl<TextLabel>("Tallyer");
				BillAssistant = GetControl<XWMenuButton>("BillAssistant");
				pmDropDown = GetControl<PopupMenu>("pmDropDown");
				ShowHeadDetail = GetControl<MenuItem>("ShowHeadDetail");
				modifyBill = GetControl<MenuItem>("modifyBill");
				RedWord = GetControl<MenuItem>("RedWord");
				btnBillLog = GetControl<MenuItem>("btnBillLog");
				btnUpFile = GetControl<MenuItem>("btnUpFile");
				btnPrintRecord = GetControl<MenuItem>("btnPrintRecord");
				btnAddPrintCount = GetControl<MenuItem>("btnAddPrintCount");
				btnBillCustom = GetControl<MenuItem>("btnBillCustom");
				btnSendMessage = GetControl<MenuItem>("btnSendMessage");
				FlowPanelParent = GetControl<VPanel>("FlowPanelParent");
				FlowPanel = GetControl<FlowPanel>("FlowPanel");
				BillDate = GetControl<DateEdit>("BillDate");
				BillCode = GetControl<TextEdit>("BillCode");
				Subsite = GetControl<XWSelectorEdit>("Subsite");
				Btype = GetControl<XWSelectorEdit>("Btype");
				Denominated = GetControl<XWSelectorEdit>("Denominated");
				Employee = GetControl<XWSelectorEdit>("Employee");
				Department = GetControl<XWSelectorEdit>("Department");
				Stock3 = GetControl<XWSelectorEdit>("Stock3");
				Currency = GetControl<DropDownEdit>("Currency");
				ExchangeRate = GetControl<TextEdit>("ExchangeRate");
				Ptype = GetControl<XWSelectorEdit>("Ptype");
				Serial = GetControl<TextEdit>("Serial");
				JieJianCode = GetControl<TextEdit>("JieJianCode");
				BuyDate = GetControl<DateEdit>("BuyDate");
				ErrDes = GetControl<TextEdit>("ErrDes");
				WxMan = GetControl<XWSelectorEdit>("WxMan");
				StockOut = GetControl<XWSelectorEdit>("StockOut");
				StockIn = GetControl<XWSelectorEdit>("StockIn");
				Explain = GetControl<XWSelectorEdit>("Explain");
				Comment = GetControl<XWSelectorEdit>("Comment");
				entryCode = GetControl<TextEdit>("entryCode");
				entryCodeOut = GetControl<TextEdit>("entryCodeOut");
				entryCodeIn = GetControl<TextEdit>("entryCodeIn");
				pnlList = GetControl<VPanel>("pnlList");
				customPanel = GetControl<VPanel>("customPanel");
				// The hotkeys, grid columns and second report action are held only in locals,
				// because they are used solely to attach handlers further down.
				Hotkey __hotkey1 = GetControl<Hotkey>("__hotkey1");
				Hotkey __hotkey2 = GetControl<Hotkey>("__hotkey2");
				GridOut = GetControl<CarpaClient.Controls.FXGrid>("GridOut");
				// Columns are fetched by their full control names exactly as written; a name that
				// does not match the layout will not resolve to the intended column.
				XWSelectorColumn __卍GridOut卍xWSelectorColumn1 = GetControl<XWSelectorColumn>("__卍GridOut卍xWSelectorColumn1");
				XWSelectorColumn __卍GridOut卍xWSelectorColumn2 = GetControl<XWSelectorColumn>("__卍GridOut卍xWSelectorColumn2");
				XWSelectorColumn __卍GridOut卍xWSelectorColumn3 = GetControl<XWSelectorColumn>("__卍GridOut卍xWSelectorColumn3");
				XWSelectorColumn __卍GridOut卍xWSelectorColumn4 = GetControl<XWSelectorColumn>("__卍GridOut卍xWSelectorColumn4");
				XWNumberColumn __卍GridOut卍xWNumberColumn1 = GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn1");
				XWNumberColumn __卍GridOut卍xWNumberColumn2 = GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn2");
				XWNumberColumn __卍GridOut卍xWNumberColumn3 = GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn3");
				DropDownColumn __卍GridOut卍dropDownColumn1 = GetControl<DropDownColumn>("__卍GridOut卍dropDownColumn1");
				XWNumberColumn __卍GridOut卍xWNumberColumn4 = GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn4");
				XWNumberColumn __卍GridOut卍xWNumberColumn5 = GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn5");
				XWDynamicColumn __卍GridOut卍xWDynamicColumn1 = GetControl<XWDynamicColumn>("__卍GridOut卍xWDynamicColumn1");
				GridIn = GetControl<XWGrid>("GridIn");
				XWSelectorColumn __卍GridIn卍xWSelectorColumn1 = GetControl<XWSelectorColumn>("__卍GridIn卍xWSelectorColumn1");
				XWSelectorColumn __卍GridIn卍xWSelectorColumn2 = GetControl<XWSelectorColumn>("__卍GridIn卍xWSelectorColumn2");
				XWNumberColumn __卍GridIn卍xWNumberColumn1 = GetControl<XWNumberColumn>("__卍GridIn卍xWNumberColumn1");
				XWSelectorColumn __卍GridIn卍xWSelectorColumn3 = GetControl<XWSelectorColumn>("__卍GridIn卍xWSelectorColumn3");
				XWDynamicColumn __卍GridIn卍xWDynamicColumn1 = GetControl<XWDynamicColumn>("__卍GridIn卍xWDynamicColumn1");
				SerialPanel = GetControl<ExpandablePageControl>("SerialPanel");
				SerialPanelRun = GetControl<Run>("SerialPanelRun");
				Total = GetControl<NumberEdit>("Total");
				WxTotal = GetControl<NumberEdit>("WxTotal");
				TotalMoney = GetControl<NumberEdit>("TotalMoney");
				GridSelect = GetControl<DropDownEdit>("GridSelect");
				UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
				QueryFilter = GetControl<TextEdit>("QueryFilter");
				QueryPtype = GetControl<Button>("QueryPtype");
				auditBill = GetControl<Button>("auditBill");
				auditBillProcess = GetControl<Button>("auditBillProcess");
				btnPrint = GetControl<XWPrintButton>("btnPrint");
				acReport = GetControl<ReportAction>("acReport");
				SerialPrint = GetControl<XWPrintButton>("SerialPrint");
				ReportAction __reportAction1 = GetControl<ReportAction>("__reportAction1");
				SerialPrintNum = GetControl<DropDownEdit>("SerialPrintNum");
				LoadAuditBill = GetControl<Button>("LoadAuditBill");
				LoadReceive = GetControl<Button>("LoadReceive");
				LoadDraft = GetControl<Button>("LoadDraft");
				VaildataDraft = GetControl<Button>("VaildataDraft");
				VaildataSave = GetControl<Button>("VaildataSave");
				btnQueryAtype = GetControl<Button>("btnQueryAtype");
				btnClose = GetControl<CloseButton>("btnClose");
			// Explicit cast: if Action is some other type this throws InvalidCastException. If
			// Action is null, the first method-group conversion below throws
			// NullReferenceException.
			RepairSelfBillAction action = (RepairSelfBillAction)Action;
			// Form-level events: any change on the form goes to doFormChange, and closing goes to
			// doFormClose.
			Change += action.doFormChange;
			Closing += action.doFormClose;
			ShowHeadDetail.Click += action.doShowHeadDetail;
			modifyBill.Click += action.doModiBill;
			RedWord.Click += action.doRedWord;
			btnBillLog.Click += action.dobtnBillLog;
			btnUpFile.Click += action.DoUpFile;
			btnPrintRecord.Click += action.dobtnPrintRecord;
			btnAddPrintCount.Click += action.doAddPrintCount;
			btnBillCustom.Click += action.doBillCustom;
			btnSendMessage.Click += action.doSendMessage;
			// BillDate and BillCode share doDataChange with many other editors, so that handler
			// runs for edits from many different controls.
			BillDate.Change += action.doDataChange;
			BillCode.Change += action.doDataChange;
			Subsite.Change += action.doStypeChange;
			Btype.Change += action.doBtypeChange;
			// WxMan shares doEtypeChange with Employee, so that handler serves both selectors.
			Employee.Change += action.doEtypeChange;
			Department.Change += action.doDataChange;
			Stock3.Change += action.doDataChange;
			Currency.Change += action.CurrencyChange;
			// Ptype reacts to Enter rather than to Change, unlike the other header selectors.
			Ptype.EnterPress += action.doPTypeEnterPress;
			Serial.Change += action.doDataChange;
			JieJianCode.Change += action.doDataChange;
			BuyDate.Change += action.doDataChange;
			ErrDes.Change += action.doDataChange;
			WxMan.Change += action.doEtypeChange;
			StockOut.Change += action.doKtypeChange;
			StockIn.Change += action.doDataChange;
			// Explain and Comment each have separate handlers for value change and for Enter.
			Explain.Change += action.doExpDataChange;
			Explain.EnterPress += action.doExpEnterPress;
			Comment.Change += action.doComDataChange;
			Comment.EnterPress += action.doComEnterPress;
			// The three entry-code boxes share one Enter handler.
			entryCode.EnterPress += action.DoEntryCodeEnter;
			entryCodeOut.EnterPress += action.DoEntryCodeEnter;
			entryCodeIn.EnterPress += action.DoEntryCodeEnter;
			// The first hotkey goes to doCtrlShiftF2 and the second to doSelectGoodsNumber.
			__hotkey1.Execute += action.doCtrlShiftF2;
			__hotkey2.Execute += action.doSelectGoodsNumber;
			// doSummaryChanged is attached only to GridOut; GridIn gets no summary handler.
			GridOut.SummaryChanged += action.doSummaryChanged;
			GridOut.NewRecord += action.doNewRecord;
			GridOut.CellBeginEdit += action.doGridCellBeginEdit;
			GridOut.RowDoubleClick += action.doDisplayRowSerial;
			GridOut.SelectionBeforeChanged += action.doSelectionBeforeChangedNew;
			GridOut.Change += action.doDataChange;
			// doLoadSerial is attached to both SelectionChanged and GotFocus. It therefore runs
			// when the row selection moves and again when the grid gains focus.
			GridOut.SelectionChanged += action.doLoadSerial;
			GridOut.GotFocus += action.doLoadSerial;
			GridOut.LeftCornerHeaderRendering += action.DoLeftCornerHeaderRendering;
			// Selector column 1 of GridOut gets three handlers. Both ShortcutPress and DoubleClick
			// open doViewOutSerial, and GetDisplayText is supplied by doGetSNDisplayText.
			__卍GridOut卍xWSelectorColumn1.ShortcutPress += action.doViewOutSerial;
			__卍GridOut卍xWSelectorColumn1.GetDisplayText += action.doGetSNDisplayText;
			__卍GridOut卍xWSelectorColumn1.DoubleClick += action.doViewOutSerial;
			// Selector columns 2 and 3 share doPtypeChange, while column 4 uses
			// doItemChangeForOnlyCargo.
			__卍GridOut卍xWSelectorColumn2.Change += action.doPtypeChange;
			__卍GridOut卍xWSelectorColumn3.Change += action.doPtypeChange;
			__卍GridOut卍xWSelectorColumn4.Change += action.doItemChangeForOnlyCargo;
			// Number column 1 has both a double-click handler and a change handler. Number columns
			// 2 to 5 and the drop-down column each have their own change handler.
			__卍GridOut卍xWNumberColumn1.DoubleClick += action.doQtyDblClick;
			__卍GridOut卍xWNumberColumn1.Change += action.doQtyChange;
			__卍GridOut卍xWNumberColumn2.Change += action.doPriceChange;
			__卍GridOut卍xWNumberColumn3.Change += action.doTotalChange;
			__卍GridOut卍dropDownColumn1.Change += action.WxPropertyChange;
			__卍GridOut卍xWNumberColumn4.Change += action.doUnitRateChange;
			__卍GridOut卍xWNumberColumn5.Change += action.doNQtyChange;
			// The dynamic columns of both grids share SaleBillAction_BeforeNotifyConfig.
			__卍GridOut卍xWDynamicColumn1.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
			// GridIn gets the same NewRecord, CellBeginEdit, RowDoubleClick, selection, Change and
			// corner-rendering handlers as GridOut. The only handler of that set it lacks is
			// SummaryChanged.
			GridIn.NewRecord += action.doNewRecord;
			GridIn.CellBeginEdit += action.doGridCellBeginEdit;
			GridIn.RowDoubleClick += action.doDisplayRowSerial;
			GridIn.SelectionBeforeChanged += action.doSelectionBeforeChangedNew;
			GridIn.Change += action.doDataChange;
			GridIn.SelectionChanged += action.doLoadSerial;
			GridIn.GotFocus += action.doLoadSerial;
			GridIn.LeftCornerHeaderRendering += action.DoLeftCornerHeaderRendering;
			// In GridIn, selector columns 1 and 2 share doPtypeChange, number column 1 shares
			// doQtyChange with GridOut, and selector column 3 supplies display text. In GridOut,
			// display text comes from selector column 1 instead.
			__卍GridIn卍xWSelectorColumn1.Change += action.doPtypeChange;
			__卍GridIn卍xWSelectorColumn2.Change += action.doPtypeChange;
			__卍GridIn卍xWNumberColumn1.Change += action.doQtyChange;
			__卍GridIn卍xWSelectorColumn3.GetDisplayText += action.doGetSNDisplayText;
			__卍GridIn卍xWDynamicColumn1.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
			// Total change is routed to the generic doDataChange, not to a total-specific handler.
			Total.Change += action.doDataChange;
			WxTotal.Change += action.doWxtotalChange;
			TotalMoney.Change += action.doWxfDataChange;
			// Pressing Enter in QueryFilter and clicking QueryPtype call the same
			// doMultQueryPtype.
			QueryFilter.EnterPress += action.doMultQueryPtype;
			QueryPtype.Click += action.doMultQueryPtype;
			// Both audit buttons are wired here, each to its own handler.
			auditBill.Click += action.DoChechBill;
			auditBillProcess.Click += action.DoChechBillProcess;
			// acReport supplies the detail list, detail data and master data through three
			// handlers.
			acReport.InitDetailList += action.doInitReportDetailList;
			acReport.InitDetailData += action.doInitReportDetailData;
			acReport.GetMasterData += action.doGetReportMasterData;
			// The serial report action wires only GetMasterData and InitDetailList; no
			// InitDetailData handler is attached to it.
			__reportAction1.GetMasterData += action.doGetSerialReportMasterData;
			__reportAction1.InitDetailList += action.doInitSerialReportDetailList;
			// The load buttons each have a separate handler.
			LoadAuditBill.Click += action.doLoadAuditBill;
			LoadReceive.Click += action.doLoadReceive;
			LoadDraft.Click += action.doLoadDraft;
			// VaildataDraft and VaildataSave both call doVaildata, so that single handler serves
			// both buttons.
			VaildataDraft.Click += action.doVaildata;
			VaildataSave.Click += action.doVaildata;
			// btnQueryAtype is the last subscription; btnClose gets no handler in this method.
			btnQueryAtype.Click += action.doQueryAuditAtype;
		}
    }
}
