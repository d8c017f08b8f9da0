/*
 * Binds a bill form's named controls to typed fields and routes their events to a
 * QP_CentChange_BillAction, so the form itself holds no logic. InitializeAction first resolves
 * every control by name through GetControl, then casts the form's Action and subscribes that
 * object's handlers. The subscriptions use the fields and locals that the lookups fill, so the
 * lookups must come first. Header edits, the grid's Change event and the three total editors
 * mostly go to one shared doDataChange handler, while menu items, buttons, grid columns, hotkeys
 * and report actions get their own handlers. Hotkeys, grid columns and report actions are held
 * only as locals, so this method is the only place their wiring exists.
 */
namespace CarpaClient.QP.Vch
{
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaClient.QP.Vch;
    
	/// <summary>
	/// The fields are internal, so any code in the same assembly can reach these controls once
	/// InitializeAction has filled them.
	/// </summary>
	public class QP_CentChange_BillForm : Form
	{
		/// <summary>
		/// Every field stays null until InitializeAction assigns it. The string passed to
		/// GetControl picks the control, not the field name, so a field can be renamed freely as
		/// long as its string still matches the control's registered name.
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
		internal HiddenField VipCardNo;
		internal HiddenField VipCardKl;
		internal TextLabel VipCardNote;
		internal TextLabel Checke;
		internal TextLabel UpdateE;
		internal TextLabel Checker;
		internal TextLabel Tallyer;
		/// <summary>
		/// Its Click handler is also bound to the first hotkey, so the button and the hotkey run
		/// the same action.
		/// </summary>
		internal Button VipInput;
		/// <summary>
		/// BillAssistant and pmDropDown are looked up but get no event handlers in this class.
		/// </summary>
		internal XWMenuButton BillAssistant;
		internal PopupMenu pmDropDown;
		/// <summary>
		/// Each menu item from here to DeleteIsQtyZero gets its own distinct Click handler; none of
		/// them share one.
		/// </summary>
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
		internal MenuItem DeleteIsQtyZero;
		/// <summary>
		/// BillDate, BillCode, Department and warehouseoutday report to doDataChange. Subsite,
		/// Btype, Employee, Stock, Currency, Explain and Comment each have a dedicated change
		/// handler. Denominated, ExchangeRate, the link fields and IsNeedTransport are looked up
		/// but get no handler here.
		/// </summary>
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
		internal XWSelectorEdit Explain;
		internal XWSelectorEdit Comment;
		internal DateLimitEdit warehouseoutday;
		internal TextEdit linkAddr;
		internal TextEdit linkMan;
		internal TextEdit linkTel;
		internal CheckBox IsNeedTransport;
		internal VPanel pnlList;
		internal VPanel customPanel;
		/// <summary>
		/// The grid raises eight events handled below: new record, cell begin edit, row double
		/// click, selection before changed, change, summary changed, selection changed and cell
		/// rendering.
		/// </summary>
		internal CarpaClient.Controls.FXGrid Grid;
		internal ExpandablePageControl SerialPanel;
		internal Run SerialPanelRun;
		/// <summary>
		/// Total, TotalCent and BeginCent all share doDataChange with the header fields and the
		/// grid, so an edit to any of them takes the same path.
		/// </summary>
		internal NumberEdit Total;
		internal NumberEdit TotalCent;
		internal NumberEdit BeginCent;
		internal DropDownEdit UserCodeOrFullName;
		internal TextEdit QueryFilter;
		internal Button QueryPtype;
		internal Button auditBill;
		internal Button auditBillProcess;
		internal XWPrintButton btnPrint;
		internal XWPrintButton SerialPrint;
		internal DropDownEdit SerialPrintNum;
		internal Button LoadAuditBill;
		internal Button LoadDraft;
		/// <summary>
		/// VaildataDraft and VaildataSave are both bound to doVaildata, so any difference between
		/// the two clicks must come from the sender argument.
		/// </summary>
		internal Button VaildataDraft;
		internal Button VaildataSave;
		internal Button btnQueryAtype;
		internal CloseButton btnClose;

		/// <summary>
		/// Works in two phases: it fills fields and locals, then attaches handlers in the Actions
		/// region. Each subscription dereferences a looked-up control. If a lookup returns null,
		/// the matching += throws NullReferenceException, and none of the wiring after that line
		/// runs.
		/// </summary>
		protected override void InitializeAction()
		{
			this.BillType = this.GetControl<HiddenField>("BillType");
			this.DefaultQty = this.GetControl<HiddenField>("DefaultQty");
			this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
			this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
			this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
			this.hdnMngSerial = this.GetControl<HiddenField>("hdnMngSerial");
			this.GridType = this.GetControl<HiddenField>("GridType");
			this.PriceTrack = this.GetControl<HiddenField>("PriceTrack");
			this.DoubleUnit = this.GetControl<HiddenField>("DoubleUnit");
			this.Costing = this.GetControl<HiddenField>("Costing");
			this.IfMultiCode = this.GetControl<HiddenField>("IfMultiCode");
			this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
			this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
			this.UserConfig = this.GetControl<HiddenField>("UserConfig");
			this.VipCardNo = this.GetControl<HiddenField>("VipCardNo");
			this.VipCardKl = this.GetControl<HiddenField>("VipCardKl");
			this.VipCardNote = this.GetControl<TextLabel>("VipCardNote");
			this.Checke = this.GetControl<TextLabel>("Checke");
			this.UpdateE = this.GetControl<TextLabel>("UpdateE");
			this.Checker = this.GetControl<TextLabel>("Checker");
			this.Tallyer = this.GetControl<TextLabel>("Tallyer");
			this.VipInput = this.GetControl<Button>("VipInput");
			this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
			this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
			this.StockQtyInTime = this.GetControl<MenuItem>("StockQtyInTime");
			this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
			this.modifyBill = this.GetControl<MenuItem>("modifyBill");
			this.RedWord = this.GetControl<MenuItem>("RedWord");
			this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
			this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
			this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
			this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
			this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
			this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
			this.DeleteIsQtyZero = this.GetControl<MenuItem>("DeleteIsQtyZero");
			this.BillDate = this.GetControl<DateEdit>("BillDate");
			this.BillCode = this.GetControl<TextEdit>("BillCode");
			this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
			this.Btype = this.GetControl<XWSelectorEdit>("Btype");
			this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
			this.Employee = this.GetControl<XWSelectorEdit>("Employee");
			this.Department = this.GetControl<XWSelectorEdit>("Department");
			this.Stock = this.GetControl<XWSelectorEdit>("Stock");
			this.Currency = this.GetControl<DropDownEdit>("Currency");
			this.ExchangeRate = this.GetControl<TextEdit>("ExchangeRate");
			this.Explain = this.GetControl<XWSelectorEdit>("Explain");
			this.Comment = this.GetControl<XWSelectorEdit>("Comment");
			this.warehouseoutday = this.GetControl<DateLimitEdit>("warehouseoutday");
			this.linkAddr = this.GetControl<TextEdit>("linkAddr");
			this.linkMan = this.GetControl<TextEdit>("linkMan");
			this.linkTel = this.GetControl<TextEdit>("linkTel");
			this.IsNeedTransport = this.GetControl<CheckBox>("IsNeedTransport");
			this.pnlList = this.GetControl<VPanel>("pnlList");
			this.customPanel = this.GetControl<VPanel>("customPanel");
			// The hotkeys are kept as locals because they are needed only to attach their Execute
			// handlers below.
			Hotkey __hotkey1 = this.GetControl<Hotkey>("__hotkey1");
			Hotkey __hotkey2 = this.GetControl<Hotkey>("__hotkey2");
			this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// Grid columns are held as locals. The subscriptions below are the only link this
			// class keeps to them, so column handlers cannot be detached or changed elsewhere in
			// the class.
			XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
			XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
			XWSelectorColumn __卍Grid卍xWSelectorColumn4 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
			XWSelectorColumn __卍Grid卍xWSelectorColumn5 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
			XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			XWNumberColumn __卍Grid卍xWNumberColumn4 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
			XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
			this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
			this.Total = this.GetControl<NumberEdit>("Total");
			this.TotalCent = this.GetControl<NumberEdit>("TotalCent");
			this.BeginCent = this.GetControl<NumberEdit>("BeginCent");
			this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
			this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
			this.QueryPtype = this.GetControl<Button>("QueryPtype");
			this.auditBill = this.GetControl<Button>("auditBill");
			this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			// Report actions are fetched right after each print button. Their master-data and
			// detail-list events are wired further down.
			ReportAction __reportAction1 = this.GetControl<ReportAction>("__reportAction1");
			this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
			ReportAction __reportAction2 = this.GetControl<ReportAction>("__reportAction2");
			this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
			this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
			this.LoadDraft = this.GetControl<Button>("LoadDraft");
			this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
			this.VaildataSave = this.GetControl<Button>("VaildataSave");
			this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
			this.btnClose = this.GetControl<CloseButton>("btnClose");

            #region Actions

            // The cast requires Action to already be set and to be a QP_CentChange_BillAction.
            // Another type throws InvalidCastException here. A null Action makes the first handler
            // creation below fail.
            QP_CentChange_BillAction __action = (QP_CentChange_BillAction)this.Action;
			
			this.Change += new EventHandler(__action.doFormChange);
			// Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
			this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(__action.doFormClose);
			this.VipInput.Click += new EventHandler(__action.doCentChangeVipCardInput);
			this.StockQtyInTime.Click += new EventHandler(__action.doStockQtyInTime);
			this.ShowHeadDetail.Click += new EventHandler(__action.doShowHeadDetail);
			this.modifyBill.Click += new EventHandler(__action.doModiBill);
			this.RedWord.Click += new EventHandler(__action.doRedWord);
			this.btnBillLog.Click += new EventHandler(__action.dobtnBillLog);
			this.btnUpFile.Click += new EventHandler(__action.DoUpFile);
			this.btnPrintRecord.Click += new EventHandler(__action.dobtnPrintRecord);
			this.btnAddPrintCount.Click += new EventHandler(__action.doAddPrintCount);
			this.btnBillCustom.Click += new EventHandler(__action.doBillCustom);
			this.btnSendMessage.Click += new EventHandler(__action.doSendMessage);
			this.DeleteIsQtyZero.Click += new EventHandler(__action.DoDeleteIsQtyZero);
			// doDataChange is shared by eight sources: BillDate, BillCode, Department,
			// warehouseoutday, the grid, Total, TotalCent and BeginCent. A change to that handler
			// affects all of them.
			this.BillDate.Change += new EventHandler(__action.doDataChange);
			this.BillCode.Change += new EventHandler(__action.doDataChange);
			this.Subsite.Change += new EventHandler(__action.doStypeChange);
			this.Btype.Change += new EventHandler(__action.doBtypeChange);
			this.Employee.Change += new EventHandler(__action.doEtypeChange);
			this.Department.Change += new EventHandler(__action.doDataChange);
			this.Stock.Change += new EventHandler(__action.doKtypeChange);
			this.Currency.Change += new EventHandler(__action.CurrencyChange);
			this.Explain.Change += new EventHandler(__action.doExpDataChange);
			// Explain and Comment each handle both Change and EnterPress, with separate handlers
			// for the two events and for the two editors.
			this.Explain.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doExpEnterPress);
			this.Comment.Change += new EventHandler(__action.doComDataChange);
			this.Comment.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doComEnterPress);
			this.warehouseoutday.Change += new EventHandler(__action.doDataChange);
			// This uses the same handler as VipInput.Click, so the keyboard shortcut and the
			// button behave identically.
			__hotkey1.Execute += new EventHandler(__action.doCentChangeVipCardInput);
			__hotkey2.Execute += new EventHandler(__action.doSelectGoodsNumber);
			// NewRecord and CellBeginEdit take typed argument objects, so their handlers receive
			// grid-specific data rather than plain EventArgs.
			this.Grid.NewRecord += new EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(__action.doNewRecord);
			this.Grid.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__action.doGridCellBeginEdit);
			this.Grid.RowDoubleClick += new EventHandler(__action.doDisplayRowSerial);
			// Selection events are split across two handlers. SelectionBeforeChanged goes to
			// doSelectionBeforeChanged, and SelectionChanged goes to doLoadSerial.
			this.Grid.SelectionBeforeChanged += new EventHandler(__action.doSelectionBeforeChanged);
			this.Grid.Change += new EventHandler(__action.doDataChange);
			this.Grid.SummaryChanged += new EventHandler(__action.doSummaryChanged);
			this.Grid.SelectionChanged += new EventHandler(__action.doLoadSerial);
			this.Grid.CellRendering += new EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(__action.doCellRendering);
			// doViewOutSerial is bound to two events with different argument types:
			// SelectorShortcutPressEventArgs here and SelectorDoubleClickEventArgs two lines down.
			// It must therefore be overloaded or take a compatible base type for both delegate
			// conversions to compile.
			__卍Grid卍xWSelectorColumn1.ShortcutPress += new EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(__action.doViewOutSerial);
			__卍Grid卍xWSelectorColumn1.GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(__action.doGetSNDisplayText);
			__卍Grid卍xWSelectorColumn1.DoubleClick += new EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(__action.doViewOutSerial);
			__卍Grid卍xWSelectorColumn2.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doGridStockChange);
			// Selector columns 3 and 4 share doPtypeChange, while columns 2 and 5 each have their
			// own handler.
			__卍Grid卍xWSelectorColumn3.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doPtypeChange);
			__卍Grid卍xWSelectorColumn4.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doPtypeChange);
			__卍Grid卍xWSelectorColumn5.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doItemChangeForOnlyCargo);
			// Number columns 1 and 4 both recompute through doCalTotal. Column 1 also handles
			// DoubleClick with a plain EventHandler, unlike the typed column events.
			__卍Grid卍xWNumberColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doCalTotal);
			__卍Grid卍xWNumberColumn1.DoubleClick += new EventHandler(__action.doQtyDblClick);
			__卍Grid卍xWNumberColumn2.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doUnitRateChange);
			__卍Grid卍xWNumberColumn3.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doNQtyChange);
			__卍Grid卍xWNumberColumn4.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doCalTotal);
			// The dynamic column uses its own NotifyConfigEventHandler delegate type, bound to the
			// handler under the name it has.
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(__action.SaleBillAction_BeforeNotifyConfig);
			this.Total.Change += new EventHandler(__action.doDataChange);
			this.TotalCent.Change += new EventHandler(__action.doDataChange);
			this.BeginCent.Change += new EventHandler(__action.doDataChange);
			// doMultQueryPtype serves both pressing Enter in QueryFilter and clicking QueryPtype,
			// across two delegate types. Either way of starting the query reaches the same
			// handler.
			this.QueryFilter.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doMultQueryPtype);
			this.QueryPtype.Click += new EventHandler(__action.doMultQueryPtype);
			this.auditBill.Click += new EventHandler(__action.DoChechBill);
			this.auditBillProcess.Click += new EventHandler(__action.DoChechBillProcess);
			// Each report action gets both an InitDetailList and a GetMasterData handler. The
			// first uses the bill handlers and the second uses the serial handlers.
			__reportAction1.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(__action.doInitReportDetailList);
			__reportAction1.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(__action.doGetReportMasterData);
			__reportAction2.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(__action.doGetSerialReportMasterData);
			__reportAction2.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(__action.doInitSerialReportDetailList);
			// LoadAuditBill, LoadDraft and btnQueryAtype each have one dedicated Click handler.
			this.LoadAuditBill.Click += new EventHandler(__action.doLoadAuditBill);
			this.LoadDraft.Click += new EventHandler(__action.doLoadDraft);
			this.VaildataDraft.Click += new EventHandler(__action.doVaildata);
			this.VaildataSave.Click += new EventHandler(__action.doVaildata);
			this.btnQueryAtype.Click += new EventHandler(__action.doQueryAuditAtype);

            #endregion
        }
	}
}
