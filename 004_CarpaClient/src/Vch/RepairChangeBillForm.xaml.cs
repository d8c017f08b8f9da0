/*
 * Binds the named controls of a repair/change bill form to typed fields and routes their events to
 * handlers on the form's RepairChangeBillAction. InitializeAction first fetches every control by
 * its string name through GetControl, then casts Action and subscribes the action's methods to
 * form, header, grid, column, menu, hotkey, report and button events. The form holds no logic
 * beyond this wiring. The lookups have to finish before the subscriptions, because each
 * subscription reads a field or local that a lookup filled. Hotkeys, grid columns and the serial
 * report action are kept only in locals, since they are needed only for attaching handlers.
 */
using System;
using System.Diagnostics;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Vch
{
	public class RepairChangeBillForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// These internal fields stay null until InitializeAction assigns them, so nothing should
		/// read them before that override has run.
		/// </summary>
		internal Galbenia.Windows.Controls.Label lblTitle;
		/// <summary>
		/// The HiddenField controls hold per-bill values that are not shown on screen; this class
		/// only looks them up and attaches no events to any of them.
		/// </summary>
		internal HiddenField BillType;
		internal HiddenField DefaultQty;
		internal HiddenField BillNumberId;
		internal HiddenField CheckIndex;
		internal HiddenField hdnGridReadOnly;
		internal HiddenField hdnMngSerial;
		internal HiddenField VipCardNo;
		internal HiddenField VipCardKl;
		internal HiddenField GridType;
		internal HiddenField PriceTrack;
		internal HiddenField DoubleUnit;
		internal HiddenField Costing;
		internal HiddenField IfMultiCode;
		internal HiddenField PrintOrder;
		internal HiddenField PrintDraft;
		internal HiddenField UserConfig;
		internal HiddenField ifyearbill;
		internal HiddenField isini;
		internal HiddenField MultAtype;
		internal TextLabel VipCardNote;
		internal TextLabel Checke;
		internal TextLabel Checker;
		internal TextLabel Tallyer;
		internal Galbenia.Windows.Controls.Button VipInput;
		/// <summary>
		/// BillAssistant and pmDropDown are fetched but get no handlers here; the menu items below
		/// are wired one by one instead.
		/// </summary>
		internal XWMenuButton BillAssistant;
		internal PopupMenu pmDropDown;
		internal Galbenia.Windows.Controls.MenuItem ShowBalance;
		internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
		internal Galbenia.Windows.Controls.MenuItem modifyBill;
		internal Galbenia.Windows.Controls.MenuItem RedWord;
		internal Galbenia.Windows.Controls.MenuItem btnBillLog;
		internal Galbenia.Windows.Controls.MenuItem btnUpFile;
		internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
		internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
		internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
		internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
		internal VPanel FlowPanelParent;
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
		internal DateEdit BillDate;
		internal TextEdit BillCode;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit Btype;
		internal XWSelectorEdit Denominated;
		internal XWSelectorEdit Employee;
		internal XWSelectorEdit Department;
		internal XWSelectorEdit Stock;
		internal DropDownEdit Currency;
		internal TextEdit ExchangeRate;
		internal DateLimitEdit AlertDay;
		internal NumberEdit CompleteTotal;
		internal NumberEdit NCompleteTotal;
		internal TextEdit LinkMan;
		internal TextEdit LinkTel;
		internal TextEdit LinkAddr;
		internal XWSelectorEdit Explain;
		internal XWSelectorEdit Comment;
		internal XWSelectorEdit Atypeid1CanSelect;
		internal NumberEdit ChargeOffTotal;
		internal NumberEdit NChargeOffTotal;
		internal VPanel pnlList;
		internal VPanel customPanel;
		/// <summary>
		/// Grid is the detail list of the bill; its own events and several of its columns are wired
		/// separately in InitializeAction.
		/// </summary>
		internal FXGrid Grid;
		internal ExpandablePageControl SerialPanel;
		internal Galbenia.Windows.Controls.Run SerialPanelRun;
		internal Galbenia.Windows.Controls.CheckBox SetVisible;
		internal Galbenia.Windows.Controls.Button MultAtypeSelect;
		internal XWSelectorEdit Atype;
		internal NumberEdit Preference;
		internal NumberEdit TotalInmoney;
		internal Galbenia.Windows.Controls.Button auditBill;
		internal Galbenia.Windows.Controls.Button auditBillProcess;
		internal XWPrintButton btnPrint;
		/// <summary>
		/// acReport feeds btnPrint's report data through its InitDetailList and GetMasterData
		/// events, wired near the end of InitializeAction.
		/// </summary>
		internal ReportAction acReport;
		internal XWPrintButton SerialPrint;
		internal DropDownEdit SerialPrintNum;
		internal Galbenia.Windows.Controls.Button LoadAuditBill;
		internal Galbenia.Windows.Controls.Button LoadReceive;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button VaildataSave;
		internal Galbenia.Windows.Controls.Button btnQueryAtype;
		internal Galbenia.Windows.Controls.Button Import;
		internal CloseButton btnClose;

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this method by default, so breakpoints
		/// belong in the action's handlers rather than here.
		/// </summary>
		[DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// Each key must match the control's name in the form markup exactly, because lookup is
			// by string and not by reference.
			lblTitle = GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			BillType = GetControl<HiddenField>("BillType");
			DefaultQty = GetControl<HiddenField>("DefaultQty");
			BillNumberId = GetControl<HiddenField>("BillNumberId");
			CheckIndex = GetControl<HiddenField>("CheckIndex");
			hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
			hdnMngSerial = GetControl<HiddenField>("hdnMngSerial");
			VipCardNo = GetControl<HiddenField>("VipCardNo");
			VipCardKl = GetControl<HiddenField>("VipCardKl");
			GridType = GetControl<HiddenField>("GridType");
			PriceTrack = GetControl<HiddenField>("PriceTrack");
			DoubleUnit = GetControl<HiddenField>("DoubleUnit");
			Costing = GetControl<HiddenField>("Costing");
			IfMultiCode = GetControl<HiddenField>("IfMultiCode");
			PrintOrder = GetControl<HiddenField>("PrintOrder");
			PrintDraft = GetControl<HiddenField>("PrintDraft");
			UserConfig = GetControl<HiddenField>("UserConfig");
			ifyearbill = GetControl<HiddenField>("ifyearbill");
			isini = GetControl<HiddenField>("isini");
			MultAtype = GetControl<HiddenField>("MultAtype");
			VipCardNote = GetControl<TextLabel>("VipCardNote");
			Checke = GetControl<TextLabel>("Checke");
			Checker = GetControl<TextLabel>("Checker");
			Tallyer = GetControl<TextLabel>("Tallyer");
			VipInput = GetControl<Galbenia.Windows.Controls.Button>("VipInput");
			BillAssistant = GetControl<XWMenuButton>("BillAssistant");
			pmDropDown = GetControl<PopupMenu>("pmDropDown");
			ShowBalance = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
			ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
			RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
			btnBillLog = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
			btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			FlowPanelParent = GetControl<VPanel>("FlowPanelParent");
			FlowPanel = GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			BillDate = GetControl<DateEdit>("BillDate");
			BillCode = GetControl<TextEdit>("BillCode");
			Subsite = GetControl<XWSelectorEdit>("Subsite");
			Btype = GetControl<XWSelectorEdit>("Btype");
			Denominated = GetControl<XWSelectorEdit>("Denominated");
			Employee = GetControl<XWSelectorEdit>("Employee");
			Department = GetControl<XWSelectorEdit>("Department");
			Stock = GetControl<XWSelectorEdit>("Stock");
			Currency = GetControl<DropDownEdit>("Currency");
			ExchangeRate = GetControl<TextEdit>("ExchangeRate");
			AlertDay = GetControl<DateLimitEdit>("AlertDay");
			CompleteTotal = GetControl<NumberEdit>("CompleteTotal");
			NCompleteTotal = GetControl<NumberEdit>("NCompleteTotal");
			LinkMan = GetControl<TextEdit>("LinkMan");
			LinkTel = GetControl<TextEdit>("LinkTel");
			LinkAddr = GetControl<TextEdit>("LinkAddr");
			Explain = GetControl<XWSelectorEdit>("Explain");
			Comment = GetControl<XWSelectorEdit>("Comment");
			Atypeid1CanSelect = GetControl<XWSelectorEdit>("Atypeid1CanSelect");
			ChargeOffTotal = GetControl<NumberEdit>("ChargeOffTotal");
			NChargeOffTotal = GetControl<NumberEdit>("NChargeOffTotal");
			pnlList = GetControl<VPanel>("pnlList");
			customPanel = GetControl<VPanel>("customPanel");
			// The hotkeys have no fields; these locals exist only so their Execute events can be
			// subscribed below.
			Hotkey hotkey1 = GetControl<Hotkey>("__hotkey1");
			Hotkey hotkey2 = GetControl<Hotkey>("__hotkey2");
			Hotkey hotkey3 = GetControl<Hotkey>("__hotkey3");
			Grid = GetControl<FXGrid>("Grid");
			// These keys carry the grid's name "Grid" inside the column name, which is how a
			// column that belongs to Grid is addressed; the locals are used only for event wiring.
			XWSelectorColumn selectorColumn1 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			XWSelectorColumn selectorColumn2 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
			XWSelectorColumn selectorColumn3 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
			XWSelectorColumn selectorColumn4 = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
			DropDownColumn dropDownColumn1 = GetControl<DropDownColumn>("__卍Grid卍dropDownColumn1");
			XWNumberColumn numberColumn1 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			XWNumberColumn numberColumn2 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			XWNumberColumn numberColumn3 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			XWNumberColumn numberColumn4 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
			XWDynamicColumn dynamicColumn1 = GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			SerialPanel = GetControl<ExpandablePageControl>("SerialPanel");
			SerialPanelRun = GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
			SetVisible = GetControl<Galbenia.Windows.Controls.CheckBox>("SetVisible");
			MultAtypeSelect = GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
			Atype = GetControl<XWSelectorEdit>("Atype");
			Preference = GetControl<NumberEdit>("Preference");
			TotalInmoney = GetControl<NumberEdit>("TotalInmoney");
			auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			acReport = GetControl<ReportAction>("acReport");
			SerialPrint = GetControl<XWPrintButton>("SerialPrint");
			// The serial-number print uses its own report action, separate from acReport; its two
			// data events go to dedicated serial handlers.
			ReportAction serialReport = GetControl<ReportAction>("__reportAction1");
			SerialPrintNum = GetControl<DropDownEdit>("SerialPrintNum");
			LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
			LoadReceive = GetControl<Galbenia.Windows.Controls.Button>("LoadReceive");
			LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			btnQueryAtype = GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
			Import = GetControl<Galbenia.Windows.Controls.Button>("Import");
			btnClose = GetControl<CloseButton>("btnClose");

			// The cast throws InvalidCastException if Action is any other type, so this form works
			// only with a RepairChangeBillAction.
			RepairChangeBillAction action = (RepairChangeBillAction)Action;
			// Form-level events: Change reports edits, Closing runs the action's close logic, and
			// Loaded starts the initial load.
			Change += action.doFormChange;
			Closing += action.doFormClose;
			Loaded += action.doReceiveQueryLoad;
			VipInput.Click += action.doVipCardInput;
			ShowBalance.Click += action.doShowBalance;
			ShowHeadDetail.Click += action.doShowHeadDetail;
			modifyBill.Click += action.doModiBill;
			RedWord.Click += action.doRedWord;
			btnBillLog.Click += action.dobtnBillLog;
			btnUpFile.Click += action.DoUpFile;
			btnPrintRecord.Click += action.dobtnPrintRecord;
			btnAddPrintCount.Click += action.doAddPrintCount;
			btnBillCustom.Click += action.doBillCustom;
			btnSendMessage.Click += action.doSendMessage;
			// Plain header fields share doDataChange, while Subsite, Btype, Employee, Stock,
			// Currency and NCompleteTotal get their own handlers because the action reacts to them
			// in a specific way.
			BillDate.Change += action.doDataChange;
			BillCode.Change += action.doDataChange;
			Subsite.Change += action.doStypeChange;
			Btype.Change += action.doBtypeChange;
			Employee.Change += action.doEtypeChange;
			Department.Change += action.doDataChange;
			Stock.Change += action.doKtypeChangeNew;
			Currency.Change += action.CurrencyChange;
			NCompleteTotal.Change += action.doNCompleteTotalChange;
			LinkMan.Change += action.doDataChange;
			LinkTel.Change += action.doDataChange;
			LinkAddr.Change += action.doDataChange;
			Explain.Change += action.doExpDataChange;
			// Explain and Comment have both a change handler and an Enter-key handler, so typing
			// and confirming with Enter take separate paths.
			Explain.EnterPress += action.doExpEnterPress;
			Comment.Change += action.doComDataChange;
			Comment.EnterPress += action.doComEnterPress;
			NChargeOffTotal.Change += action.ChangeChargeOffTotal;
			// hotkey3 and the VipInput button both call doVipCardInput, so the keyboard shortcut
			// and the click run the same code.
			hotkey1.Execute += action.doCtrlShiftF2;
			hotkey2.Execute += action.doSelectGoodsNumber;
			hotkey3.Execute += action.doVipCardInput;
			// Selection is handled in two steps: doSelectionBeforeChangedNew runs before the row
			// moves, and doLoadSerial runs after the new row is selected.
			Grid.NewRecord += action.doNewRecord;
			Grid.CellBeginEdit += action.doGridCellBeginEdit;
			Grid.RowDoubleClick += action.doDisplayRowSerial;
			Grid.SelectionBeforeChanged += action.doSelectionBeforeChangedNew;
			Grid.Change += action.doDataChange;
			Grid.SelectionChanged += action.doLoadSerial;
			// The first selector column opens the serial view from either its shortcut key or a
			// double click, and doGetSNDisplayText supplies the text shown in its cells.
			selectorColumn1.ShortcutPress += action.doViewOutSerial;
			selectorColumn1.GetDisplayText += action.doGetSNDisplayText;
			selectorColumn1.DoubleClick += action.doViewOutSerial;
			// Columns 2 and 3 share doPtypeChange, so a change in either one goes through the same
			// handler.
			selectorColumn2.Change += action.doPtypeChange;
			selectorColumn3.Change += action.doPtypeChange;
			selectorColumn4.Change += action.doItemChangeForOnlyCargo;
			dropDownColumn1.Change += action.WxPropertyChange;
			// The first number column takes both a double click and a value change; the other
			// three number columns each have a single change handler.
			numberColumn1.DoubleClick += action.doQtyDblClick;
			numberColumn1.Change += action.doQtyChange;
			numberColumn2.Change += action.doUnitRateChange;
			numberColumn3.Change += action.doNQtyChange;
			numberColumn4.Change += action.doCompleteQtyChange;
			// The dynamic column's BeforeNotifyConfig goes to SaleBillAction_BeforeNotifyConfig,
			// which the cast RepairChangeBillAction must expose under that name.
			dynamicColumn1.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
			// The SetVisible checkbox drives doHiddenColumn, so toggling it is what shows or hides
			// grid columns.
			SetVisible.Change += action.doHiddenColumn;
			MultAtypeSelect.Click += action.doMultAtypeSelect;
			Atype.Change += action.doDataChange;
			Preference.Change += action.doDataChange;
			TotalInmoney.Change += action.doDataChange;
			// The two audit buttons go to different handlers, DoChechBill and DoChechBillProcess.
			auditBill.Click += action.DoChechBill;
			auditBillProcess.Click += action.DoChechBillProcess;
			// Each report action needs both handlers: GetMasterData for the header data and
			// InitDetailList for the detail rows.
			acReport.InitDetailList += action.doInitReportDetailList;
			acReport.GetMasterData += action.doGetReportMasterData;
			serialReport.GetMasterData += action.doGetSerialReportMasterData;
			serialReport.InitDetailList += action.doInitSerialReportDetailList;
			// Each load button has its own handler for pulling in an audited bill, received data
			// or a draft.
			LoadAuditBill.Click += action.doLoadAuditBill;
			LoadReceive.Click += action.doLoadReceive;
			LoadDraft.Click += action.doLoadDraft;
			// Draft validation and save validation both call doVaildata, so any difference between
			// the two has to be decided inside that handler.
			VaildataDraft.Click += action.doVaildata;
			VaildataSave.Click += action.doVaildata;
			btnQueryAtype.Click += action.doQueryAuditAtype;
			Import.Click += action.ImportData;
		}

		/// <summary>
		/// The constructor does nothing; all control lookup and event wiring happens only in the
		/// InitializeAction override.
		/// </summary>
		public RepairChangeBillForm()
		{
		}
	}
}
