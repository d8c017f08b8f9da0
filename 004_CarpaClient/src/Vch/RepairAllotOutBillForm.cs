/*
 * Binds the named controls of a repair transfer-out bill form to typed fields and routes their
 * events to a RepairAllotOutBillAction. InitializeAction looks up each control by its string name
 * with GetControl. It then casts the form's Action to RepairAllotOutBillAction and subscribes that
 * object's handlers to events on the form, menu items, header editors, hotkeys, the grid and its
 * columns, buttons and report actions. The class itself holds no bill logic; behaviour lives in
 * the handlers. The lookups must come before the subscriptions, because each subscription
 * dereferences a field that the lookups fill.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
	/// <summary>
	/// The class has only control fields, the binding method and an empty constructor, so any
	/// change in behaviour belongs in the action's handlers.
	/// </summary>
	public class RepairAllotOutBillForm : Form
	{
		/// <summary>
		/// None of the hidden fields declared here gets an event handler in InitializeAction. They
		/// are only looked up and kept as fields.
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
		internal HiddenField UseCostPrice;
		internal HiddenField IfUsePrice;
		/// <summary>
		/// These three labels are bound but get no handlers here.
		/// </summary>
		internal TextLabel Checke;
		internal TextLabel Checker;
		internal TextLabel Tallyer;
		/// <summary>
		/// BillAssistant and pmDropDown get no handlers here. Each menu item below it gets one
		/// Click handler.
		/// </summary>
		internal XWMenuButton BillAssistant;
		internal PopupMenu pmDropDown;
		internal MenuItem StockQtyInTime;
		internal MenuItem ShowHeadDetail;
		internal MenuItem modifyBill;
		internal MenuItem RedWord;
		internal MenuItem btnBillLog;
		internal MenuItem btnUpFile;
		internal MenuItem btnPrintRecord;
		internal MenuItem btnAddPrintCount;
		internal MenuItem btnBillCustom;
		internal MenuItem btnSendMessage;
		internal VPanel FlowPanelParent;
		internal FlowPanel FlowPanel;
		/// <summary>
		/// Header editors. BillDate, BillCode and Department share doDataChange. CargoId and
		/// ExchangeRate are bound but get no event handler in this method.
		/// </summary>
		internal DateEdit BillDate;
		internal TextEdit BillCode;
		internal XWSelectorEdit Employee;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit Department;
		internal XWSelectorEdit StockOut;
		internal XWSelectorEdit StockIn;
		internal XWSelectorEdit CargoId;
		internal DropDownEdit Currency;
		internal TextEdit ExchangeRate;
		internal XWSelectorEdit Explain;
		internal XWSelectorEdit Comment;
		internal TextEdit entryCode;
		internal VPanel pnlList;
		internal VPanel customPanel;
		/// <summary>
		/// The grid type comes from the CarpaClient.Controls namespace, unlike the Galbenia
		/// controls around it, so it is written with its full name.
		/// </summary>
		internal CarpaClient.Controls.FXGrid Grid;
		/// <summary>
		/// SerialPanel and SerialPanelRun are bound without handlers.
		/// </summary>
		internal ExpandablePageControl SerialPanel;
		internal Run SerialPanelRun;
		internal DropDownEdit UserCodeOrFullName;
		internal TextEdit QueryFilter;
		internal Button QueryPtype;
		internal Button auditBill;
		internal Button auditBillProcess;
		/// <summary>
		/// btnPrint, SerialPrint and SerialPrintNum get no handlers here. The report callbacks are
		/// wired on acReport and on a local report action instead.
		/// </summary>
		internal XWPrintButton btnPrint;
		internal ReportAction acReport;
		internal XWPrintButton SerialPrint;
		internal DropDownEdit SerialPrintNum;
		internal Button LoadAuditBill;
		internal Button LoadDraft;
		internal Button VaildataDraft;
		internal Button VaildataSave;
		internal Button btnQueryAtype;
		/// <summary>
		/// The close button is bound but gets no handler in this method.
		/// </summary>
		internal Galbenia.Windows.Controls.CloseButton btnClose;

		/// <summary>
		/// The attribute makes the debugger treat this method as non-user code, so stepping passes
		/// over the long run of lookups.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() 
		{
			#region 由Designer代码生成的代码
			// Each lookup uses the control's name as its string key. Renaming a control means
			// changing both the key and the field together.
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
			UseCostPrice = GetControl<HiddenField>("UseCostPrice"); 
			IfUsePrice = GetControl<HiddenField>("IfUsePrice"); 
			Checke = GetControl<TextLabel>("Checke"); 
			Checker = GetControl<TextLabel>("Checker"); 
			Tallyer = GetControl<TextLabel>("Tallyer"); 
			BillAssistant = GetControl<XWMenuButton>("BillAssistant"); 
			pmDropDown = GetControl<PopupMenu>("pmDropDown"); 
			StockQtyInTime = GetControl<MenuItem>("StockQtyInTime"); 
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
			Employee = GetControl<XWSelectorEdit>("Employee"); 
			Subsite = GetControl<XWSelectorEdit>("Subsite"); 
			Department = GetControl<XWSelectorEdit>("Department"); 
			StockOut = GetControl<XWSelectorEdit>("StockOut"); 
			StockIn = GetControl<XWSelectorEdit>("StockIn"); 
			CargoId = GetControl<XWSelectorEdit>("CargoId"); 
			Currency = GetControl<DropDownEdit>("Currency"); 
			ExchangeRate = GetControl<TextEdit>("ExchangeRate"); 
			Explain = GetControl<XWSelectorEdit>("Explain"); 
			Comment = GetControl<XWSelectorEdit>("Comment"); 
			entryCode = GetControl<TextEdit>("entryCode"); 
			pnlList = GetControl<VPanel>("pnlList"); 
			customPanel = GetControl<VPanel>("customPanel"); 
			// The hotkeys are kept as locals rather than fields because they are needed only to
			// attach their Execute handlers below.
			Galbenia.Windows.Controls.Hotkey __hotkey1 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			Galbenia.Windows.Controls.Hotkey __hotkey2 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
			Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid"); 
			// The grid columns are also locals, for the same reason. Their numbered names tell
			// them apart, and several of them share handlers.
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
			Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
			Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
			Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			SerialPanel = GetControl<ExpandablePageControl>("SerialPanel"); 
			SerialPanelRun = GetControl<Run>("SerialPanelRun"); 
			UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName"); 
			QueryFilter = GetControl<TextEdit>("QueryFilter"); 
			QueryPtype = GetControl<Button>("QueryPtype"); 
			auditBill = GetControl<Button>("auditBill"); 
			auditBillProcess = GetControl<Button>("auditBillProcess"); 
			btnPrint = GetControl<XWPrintButton>("btnPrint"); 
			acReport = GetControl<ReportAction>("acReport"); 
			SerialPrint = GetControl<XWPrintButton>("SerialPrint"); 
			// This second report action is a local too. It receives the serial-report callbacks,
			// kept apart from acReport's.
			Galbenia.Windows.Controls.ReportAction __reportAction1 = GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
			SerialPrintNum = GetControl<DropDownEdit>("SerialPrintNum"); 
			LoadAuditBill = GetControl<Button>("LoadAuditBill"); 
			LoadDraft = GetControl<Button>("LoadDraft"); 
			VaildataDraft = GetControl<Button>("VaildataDraft"); 
			VaildataSave = GetControl<Button>("VaildataSave"); 
			btnQueryAtype = GetControl<Button>("btnQueryAtype"); 
			btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose"); 
			// Casting through object lets this compile whatever Action's declared type is. At run
			// time it throws InvalidCastException if Action is not a RepairAllotOutBillAction,
			// before any handler is attached.
			RepairAllotOutBillAction childAction = (RepairAllotOutBillAction)(object)Action; 
			// Form-level events. Change covers edits to the form as a whole, and Closing is where
			// the action can react to the form being closed.
			Change += childAction.doFormChange;
			Closing += childAction.doFormClose;
			StockQtyInTime.Click += childAction.doStockQtyInTimeForDb;
			ShowHeadDetail.Click += childAction.doShowHeadDetail;
			modifyBill.Click += childAction.doModiBill;
			RedWord.Click += childAction.doRedWord;
			btnBillLog.Click += childAction.dobtnBillLog;
			btnUpFile.Click += childAction.DoUpFile;
			btnPrintRecord.Click += childAction.dobtnPrintRecord;
			btnAddPrintCount.Click += childAction.doAddPrintCount;
			btnBillCustom.Click += childAction.doBillCustom;
			btnSendMessage.Click += childAction.doSendMessage;
			// The Change events of BillDate, BillCode, Department and Grid all go to doDataChange.
			// Employee, Subsite and the two stock selectors get their own handlers instead.
			// StockOut uses doKtypeChange and StockIn uses doKtypeChangeNew.
			BillDate.Change += childAction.doDataChange;
			BillCode.Change += childAction.doDataChange;
			Employee.Change += childAction.doEtypeChange;
			Subsite.Change += childAction.doStypeChange;
			Department.Change += childAction.doDataChange;
			StockOut.Change += childAction.doKtypeChange;
			StockIn.Change += childAction.doKtypeChangeNew;
			Currency.Change += childAction.CurrencyChange;
			// Explain and Comment each get both a Change handler and an EnterPress handler, with
			// separate methods for each control.
			Explain.Change += childAction.doExpDataChange;
			Explain.EnterPress += childAction.doExpEnterPress;
			Comment.Change += childAction.doComDataChange;
			Comment.EnterPress += childAction.doComEnterPress;
			// entryCode reacts only to Enter, not to Change.
			entryCode.EnterPress += childAction.DoEntryCodeEnter;
			// The two hotkeys call doCtrlShiftF2 and doSelectGoodsNumber.
			__hotkey1.Execute += childAction.doCtrlShiftF2;
			__hotkey2.Execute += childAction.doSelectGoodsNumber;
			// Grid events. The selection work is split between doSelectionBeforeChanged, on the
			// before-change event, and doLoadSerial, on the changed event. A row double-click goes
			// to doDisplayRowSerial.
			Grid.Change += childAction.doDataChange;
			Grid.NewRecord += childAction.doNewRecord;
			Grid.CellBeginEdit += childAction.doGridCellBeginEdit;
			Grid.RowDoubleClick += childAction.doDisplayRowSerial;
			Grid.SelectionBeforeChanged += childAction.doSelectionBeforeChanged;
			Grid.SelectionChanged += childAction.doLoadSerial;
			// On the first selector column, ShortcutPress and DoubleClick both call
			// doViewOutSerial, so the two gestures act the same. Its display text comes from
			// doGetSNDisplayText.
			__卍Grid卍xWSelectorColumn1.ShortcutPress += childAction.doViewOutSerial;
			__卍Grid卍xWSelectorColumn1.GetDisplayText += childAction.doGetSNDisplayText;
			__卍Grid卍xWSelectorColumn1.DoubleClick += childAction.doViewOutSerial;
			// The second and third selector columns share doPtypeChange.
			__卍Grid卍xWSelectorColumn2.Change += childAction.doPtypeChange;
			__卍Grid卍xWSelectorColumn3.Change += childAction.doPtypeChange;
			// Both date columns share one handler.
			__卍Grid卍dateColumn1.Change += childAction.doProduceDateOrValidDateEnter;
			__卍Grid卍dateColumn2.Change += childAction.doProduceDateOrValidDateEnter;
			// The quantity-like number columns (1, 4 and 5) each have their own Change handler.
			// Column 1 also handles DoubleClick.
			__卍Grid卍xWNumberColumn1.Change += childAction.doQtyChange;
			__卍Grid卍xWNumberColumn1.DoubleClick += childAction.doQtyDblClick;
			// Number columns 2 and 3 have different Change handlers, doPriceChange and
			// doTotalChange. They share doNoCostDisplayText for their shown text.
			__卍Grid卍xWNumberColumn2.Change += childAction.doPriceChange;
			__卍Grid卍xWNumberColumn2.GetDisplayText += childAction.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn3.Change += childAction.doTotalChange;
			__卍Grid卍xWNumberColumn3.GetDisplayText += childAction.doNoCostDisplayText;
			__卍Grid卍xWNumberColumn4.Change += childAction.doUnitRateChange;
			__卍Grid卍xWNumberColumn5.Change += childAction.doNQtyChange;
			// The dynamic column's BeforeNotifyConfig goes to SaleBillAction_BeforeNotifyConfig.
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += childAction.SaleBillAction_BeforeNotifyConfig;
			// Pressing Enter in QueryFilter and clicking QueryPtype run the same doMultQueryPtype.
			QueryFilter.EnterPress += childAction.doMultQueryPtype;
			QueryPtype.Click += childAction.doMultQueryPtype;
			// The two audit buttons call separate handlers, DoChechBill and DoChechBillProcess.
			auditBill.Click += childAction.DoChechBill;
			auditBillProcess.Click += childAction.DoChechBillProcess;
			// Each report action gets a GetMasterData and an InitDetailList handler. acReport uses
			// the bill-report pair, and __reportAction1 uses the serial-report pair.
			acReport.GetMasterData += childAction.doGetReportMasterData;
			acReport.InitDetailList += childAction.doInitReportDetailList;
			__reportAction1.GetMasterData += childAction.doGetSerialReportMasterData;
			__reportAction1.InitDetailList += childAction.doInitSerialReportDetailList;
			LoadAuditBill.Click += childAction.doLoadAuditBill;
			LoadDraft.Click += childAction.doLoadDraft;
			// VaildataDraft and VaildataSave both call doVaildata, so any difference in what they
			// do must come from the handler's arguments.
			VaildataDraft.Click += childAction.doVaildata;
			VaildataSave.Click += childAction.doVaildata;
			btnQueryAtype.Click += childAction.doQueryAuditAtype;
			#endregion
		}

		/// <summary>
		/// The constructor does nothing. The control fields stay null until InitializeAction has
		/// run.
		/// </summary>
		public RepairAllotOutBillForm()
		{
		}
	}
}
