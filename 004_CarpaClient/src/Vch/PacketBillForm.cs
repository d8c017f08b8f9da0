/*
 * Binds a bill form with two grids, GridOut and GridIn, to its action object. InitializeAction
 * fetches each named control with GetControl<T> and keeps most of them in internal fields. It then
 * subscribes methods of a PacketBillAction, taken from the form's Action property, to form,
 * header, menu, grid, column, hotkey and report events. Many handlers are shared between the grids
 * and between header editors, so one action method often serves several controls. All lookups
 * finish before any event is wired, and the fields stay null until InitializeAction has run.
 */
using System;
using System.ComponentModel;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Utils;
using CarpaServer;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using System.Windows;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Declares no constructor and no logic beyond InitializeAction, so every handler wired here is
    /// a method of the action object, not of this class.
    /// </summary>
    public class PacketBillForm : Form
    {
        /// <summary>
        /// Hidden fields hold values that have no visible editor; none of them gets a handler here,
        /// so other code reaches them only through these internal references.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField VipCardCode;
        internal HiddenField GridType;
        internal HiddenField PriceTrack;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        /// <summary>
        /// Read-only labels; like the hidden fields, they are only looked up in InitializeAction
        /// and never subscribed to.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        internal Label VipCardNote;
        /// <summary>
        /// CaclPrice is the one control in this small group with a Click handler, doCaclPrice;
        /// BillAssistant and pmDropDown are fetched but get no handler here.
        /// </summary>
        internal Button CaclPrice;
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        /// <summary>
        /// Each of these fifteen menu items gets its own Click handler in InitializeAction, and no
        /// two items share a handler; RefreshVirtualStock is wired to the action's method of the
        /// same name.
        /// </summary>
        internal MenuItem StockQtyInTime;
        internal MenuItem LoadProduceModel;
        internal MenuItem ShowHeadDetail;
        internal MenuItem mbarPrint;
        internal MenuItem ImportBill;
        internal MenuItem modifyBill;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem RedWord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem RefreshVirtualStock;
        internal MenuItem DeleteIsQtyZero;
        /// <summary>
        /// Layout containers, fetched for reference only, with nothing wired to them.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        /// <summary>
        /// BillDate and BillCode both report to the shared doDataChange, the same handler that
        /// Department, the two date-limit editors and both grids' Change events use.
        /// </summary>
        internal DateEdit BillDate;

		internal TextEdit BillCode;

		/// <summary>
		/// Employee and Subsite each get their own change handler, while Department below falls
		/// back to the generic doDataChange.
		/// </summary>
		internal XWSelectorEdit Employee;

		internal XWSelectorEdit Subsite;

		internal XWSelectorEdit Department;

		/// <summary>
		/// StockOut changes go to doKtypeChange and StockIn changes go to doStockChangeCargoSpace,
		/// so the two selectors are not handled alike.
		/// </summary>
		internal XWSelectorEdit StockOut;

		internal XWSelectorEdit StockIn;

		/// <summary>
		/// Currency has a change handler, CurrencyChange, but ExchangeRate has none here, so edits
		/// to the rate raise no handler wired by this class.
		/// </summary>
		internal DropDownEdit Currency;

		internal TextEdit ExchangeRate;

		/// <summary>
		/// Explain and Comment each take both a Change and an EnterPress handler, and each editor
		/// has its own separate pair of methods.
		/// </summary>
		internal XWSelectorEdit Explain;

		internal XWSelectorEdit Comment;

        /// <summary>
        /// Both entry-code editors feed the same DoEntryCodeEnter on Enter and have no Change
        /// handler, so any difference between them has to come from the arguments that handler
        /// receives.
        /// </summary>
        internal TextEdit entryCodeOut;
        internal TextEdit entryCodeIn;
        /// <summary>
        /// The two date-limit editors only feed doDataChange.
        /// </summary>
        internal DateLimitEdit warehouseoutday;

        internal DateLimitEdit StockInDeadline;

        /// <summary>
        /// Containers fetched by name; nothing is wired to them.
        /// </summary>
        internal VPanel pnlList;
        internal VPanel customPanel;

        /// <summary>
        /// GridOut carries more wiring than GridIn. Only GridOut handles CellBeginEdit and
        /// CellRendering, and its columns add an extra selector, a quantity double-click and
        /// separate handlers for its two date columns.
        /// </summary>
        internal FXGrid GridOut;

        /// <summary>
        /// GridIn shares its row-level handlers with GridOut, so changing one of those shared
        /// action methods changes behaviour in both grids.
        /// </summary>
        internal FXGrid GridIn;

        /// <summary>
        /// The serial panel and its Run are fetched with no handler attached here.
        /// </summary>
        internal ExpandablePageControl SerialPanel;

        internal Run SerialPanelRun;
        /// <summary>
        /// GridSelect and UserCodeOrFullName are drop-downs with no change handler in this class.
        /// </summary>
        internal DropDownEdit GridSelect;

        internal DropDownEdit UserCodeOrFullName;

        /// <summary>
        /// QueryFilter and QueryPtype both start doMultQueryPtype, one on Enter and the other on
        /// Click.
        /// </summary>
        internal TextEdit QueryFilter;

        internal Button QueryPtype;

        /// <summary>
        /// The two audit buttons have separate handlers, DoChechBill and DoChechBillProcess.
        /// </summary>
        internal Button auditBill;

        internal Button auditBillProcess;

        /// <summary>
        /// btnPrint gets no handler here; report events are wired on acReport instead, which
        /// receives three of them.
        /// </summary>
        internal XWPrintButton btnPrint;

        internal ReportAction acReport;

        /// <summary>
        /// SerialPrint and SerialPrintNum are fetched without handlers; the second report action is
        /// held only as a local in InitializeAction and gets two report events there.
        /// </summary>
        internal XWPrintButton SerialPrint;

        internal DropDownEdit SerialPrintNum;

        /// <summary>
        /// LoadAuditBill and LoadDraft each have their own click handler.
        /// </summary>
        internal Button LoadAuditBill;

        internal Button LoadDraft;

        /// <summary>
        /// VaildataDraft and VaildataSave share doVaildata, so that method gets the same call from
        /// either button and can tell them apart only by what it is passed.
        /// </summary>
        internal Button VaildataDraft;

        internal Button VaildataSave;

        /// <summary>
        /// btnQueryAtype is the last control to be wired; btnClose is fetched but gets no handler
        /// here.
        /// </summary>
        internal Button btnQueryAtype;

        internal CloseButton btnClose;
        /// <summary>
        /// DebuggerNonUserCode marks this method as non-user code, so a debugger running with Just
        /// My Code steps over it instead of stopping inside.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // The string passed to each lookup decides which control is fetched, not the field
            // name. Renaming a field alone leaves the lookup unchanged, and the string must match
            // the control's name in the form.
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.DefaultQty = this.GetControl<HiddenField>("DefaultQty");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = this.GetControl<HiddenField>("hdnMngSerial");
            this.VipCardCode = this.GetControl<HiddenField>("VipCardCode");
            this.GridType = this.GetControl<HiddenField>("GridType");
            this.PriceTrack = this.GetControl<HiddenField>("PriceTrack");
            this.DoubleUnit = this.GetControl<HiddenField>("DoubleUnit");
            this.Costing = this.GetControl<HiddenField>("Costing");
            this.IfMultiCode = this.GetControl<HiddenField>("IfMultiCode");
            this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            this.Checke = this.GetControl<TextLabel>("Checke");
            this.UpdateE = this.GetControl<TextLabel>("UpdateE");
            this.Checker = this.GetControl<TextLabel>("Checker");
            this.Tallyer = this.GetControl<TextLabel>("Tallyer");
            this.VipCardNote = this.GetControl<Label>("VipCardNote");
            this.CaclPrice = this.GetControl<Button>("CaclPrice");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            this.StockQtyInTime = this.GetControl<MenuItem>("StockQtyInTime");
            this.LoadProduceModel = this.GetControl<MenuItem>("LoadProduceModel");
            this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
            this.mbarPrint = this.GetControl<MenuItem>("mbarPrint");
            this.ImportBill = this.GetControl<MenuItem>("ImportBill");
            this.modifyBill = this.GetControl<MenuItem>("modifyBill");
            this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
            this.RedWord = this.GetControl<MenuItem>("RedWord");
            this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
            this.RefreshVirtualStock = this.GetControl<MenuItem>("RefreshVirtualStock");
            this.DeleteIsQtyZero = this.GetControl<MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.StockOut = this.GetControl<XWSelectorEdit>("StockOut");
            this.StockIn = this.GetControl<XWSelectorEdit>("StockIn");
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<TextEdit>("ExchangeRate");
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.entryCodeOut = this.GetControl<TextEdit>("entryCodeOut");
            this.entryCodeIn = this.GetControl<TextEdit>("entryCodeIn");
            this.warehouseoutday = this.GetControl<DateLimitEdit>("warehouseoutday");
            this.StockInDeadline = this.GetControl<DateLimitEdit>("StockInDeadline");
            this.pnlList = this.GetControl<VPanel>("pnlList");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            // The hotkeys are kept only in locals, so no field refers to them afterwards and their
            // handlers can be attached only within this method.
            Hotkey _hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            Hotkey _hotkey2 = this.GetControl<Hotkey>("__hotkey2");
            // GridOut's columns are fetched as locals straight after the grid. Each lookup name
            // joins the grid name and the column name with 卍, and each local exists only so that
            // column handlers can be attached below.
            this.GridOut = this.GetControl<FXGrid>("GridOut");
            XWSelectorColumn _卍GridOut卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍GridOut卍xWSelectorColumn1");
            XWSelectorColumn _卍GridOut卍xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍GridOut卍xWSelectorColumn2");
            XWSelectorColumn _卍GridOut卍xWSelectorColumn3 = this.GetControl<XWSelectorColumn>("__卍GridOut卍xWSelectorColumn3");
            XWSelectorColumn _卍GridOut卍xWSelectorColumn4 = this.GetControl<XWSelectorColumn>("__卍GridOut卍xWSelectorColumn4");
            XWSelectorColumn _卍GridOut卍xWSelectorColumn5 = this.GetControl<XWSelectorColumn>("__卍GridOut卍xWSelectorColumn5");
            XWSelectorColumn _卍GridOut卍xWSelectorColumn6 = this.GetControl<XWSelectorColumn>("__卍GridOut卍xWSelectorColumn6");
            DateColumn _卍GridOut卍dateColumn1 = this.GetControl<DateColumn>("__卍GridOut卍dateColumn1");
            DateColumn _卍GridOut卍dateColumn2 = this.GetControl<DateColumn>("__卍GridOut卍dateColumn2");
            XWNumberColumn _卍GridOut卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn1");
            XWNumberColumn _卍GridOut卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn2");
            TextColumn _卍GridOut卍textColumn1 = this.GetControl<TextColumn>("__卍GridOut卍textColumn1");
            XWNumberColumn _卍GridOut卍xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn3");
            XWNumberColumn _卍GridOut卍xWNumberColumn4 = this.GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn4");
            XWNumberColumn _卍GridOut卍xWNumberColumn5 = this.GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn5");
            XWNumberColumn _卍GridOut卍xWNumberColumn6 = this.GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn6");
            XWNumberColumn _卍GridOut卍xWNumberColumn7 = this.GetControl<XWNumberColumn>("__卍GridOut卍xWNumberColumn7");
            // GridIn's column lookups follow the same naming pattern, but its fifth selector
            // column is fetched last, after the number columns.
            this.GridIn = this.GetControl<FXGrid>("GridIn");
            XWSelectorColumn _卍GridIn卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍GridIn卍xWSelectorColumn1");
            XWSelectorColumn _卍GridIn卍xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍GridIn卍xWSelectorColumn2");
            XWSelectorColumn _卍GridIn卍xWSelectorColumn3 = this.GetControl<XWSelectorColumn>("__卍GridIn卍xWSelectorColumn3");
            XWSelectorColumn _卍GridIn卍xWSelectorColumn4 = this.GetControl<XWSelectorColumn>("__卍GridIn卍xWSelectorColumn4");
            DateColumn _卍GridIn卍dateColumn1 = this.GetControl<DateColumn>("__卍GridIn卍dateColumn1");
            DateColumn _卍GridIn卍dateColumn2 = this.GetControl<DateColumn>("__卍GridIn卍dateColumn2");
            XWNumberColumn _卍GridIn卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍GridIn卍xWNumberColumn1");
            XWNumberColumn _卍GridIn卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍GridIn卍xWNumberColumn2");
            TextColumn _卍GridIn卍textColumn1 = this.GetControl<TextColumn>("__卍GridIn卍textColumn1");
            XWNumberColumn _卍GridIn卍xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍GridIn卍xWNumberColumn3");
            XWNumberColumn _卍GridIn卍xWNumberColumn4 = this.GetControl<XWNumberColumn>("__卍GridIn卍xWNumberColumn4");
            XWNumberColumn _卍GridIn卍xWNumberColumn5 = this.GetControl<XWNumberColumn>("__卍GridIn卍xWNumberColumn5");
            XWNumberColumn _卍GridIn卍xWNumberColumn6 = this.GetControl<XWNumberColumn>("__卍GridIn卍xWNumberColumn6");
            XWNumberColumn _卍GridIn卍xWNumberColumn7 = this.GetControl<XWNumberColumn>("__卍GridIn卍xWNumberColumn7");
            XWSelectorColumn _卍GridIn卍xWSelectorColumn5 = this.GetControl<XWSelectorColumn>("__卍GridIn卍xWSelectorColumn5");
            this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
            this.GridSelect = this.GetControl<DropDownEdit>("GridSelect");
            this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Button>("QueryPtype");
            this.auditBill = this.GetControl<Button>("auditBill");
            this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
            // The second report action is also a local, used only below for its GetMasterData and
            // InitDetailList events.
            ReportAction _reportAction1 = this.GetControl<ReportAction>("__reportAction1");
            this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
            this.btnClose = this.GetControl<CloseButton>("btnClose");
            // The cast needs the form's Action to be a PacketBillAction; any other type throws
            // InvalidCastException here. All controls would then be looked up, but no handler
            // would be attached.
            PacketBillAction action = ((PacketBillAction)(this.Action));
            // Every += below adds a subscription and never replaces one, so running
            // InitializeAction a second time would call each handler twice. Form-wide Change goes
            // to doFormChange, which is separate from the per-field doDataChange.
            this.Change += new System.EventHandler(action.doFormChange);
            // doFormClose receives CancelEventArgs, so it can stop the form from closing by
            // setting Cancel.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.CaclPrice.Click += new System.EventHandler(action.doCaclPrice);
            this.StockQtyInTime.Click += new System.EventHandler(action.doTwoStockQtyInTime);
            this.LoadProduceModel.Click += new System.EventHandler(action.doLoadProduceModel);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.mbarPrint.Click += new System.EventHandler(action.doMulBarPrint);
            this.ImportBill.Click += new System.EventHandler(action.doImportBill);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
            this.RefreshVirtualStock.Click += new System.EventHandler(action.RefreshVirtualStock);
            this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
            // doDataChange is the catch-all for edits. BillDate, BillCode, Department,
            // warehouseoutday, StockInDeadline and both grids' Change events all call it.
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            this.StockOut.Change += new System.EventHandler(action.doKtypeChange);
            this.StockIn.Change += new System.EventHandler(action.doStockChangeCargoSpace);
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            this.entryCodeOut.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.entryCodeIn.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.warehouseoutday.Change += new System.EventHandler(action.doDataChange);
            this.StockInDeadline.Change += new System.EventHandler(action.doDataChange);
            // Both hotkeys are bound through local variables, so this is the only place their
            // Execute handlers can be subscribed.
            _hotkey1.Execute += new System.EventHandler(action.doCtrlShiftF2);
            _hotkey2.Execute += new System.EventHandler(action.doSelectGoodsNumber);
            // Both grids share doNewRecord, doDisplayRowSerial, doSelectionBeforeChanged,
            // doDataChange, doLoadSerial and DoLeftCornerHeaderRendering.
            this.GridOut.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            // CellBeginEdit and CellRendering are wired on GridOut only; GridIn gets no equivalent
            // handlers.
            this.GridOut.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.GridOut.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.GridOut.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.GridOut.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.GridOut.Change += new System.EventHandler(action.doDataChange);
            // doLoadSerial runs both on selection change and when the grid gains focus. Moving
            // focus into a grid therefore calls it even when the selected row has not changed.
            this.GridOut.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            this.GridOut.GotFocus += new System.EventHandler(action.doLoadSerial);
            this.GridOut.LeftCornerHeaderRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridLeftCornerHeaderRenderingEventArgs>(action.DoLeftCornerHeaderRendering);
            // GridOut's first selector column sends both its shortcut key and its double-click to
            // doViewOutSerial. Its display text comes from doGetSNDisplayText, which also serves
            // GridIn's fifth selector column.
            _卍GridOut卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            _卍GridOut卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            _卍GridOut卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            // Stock selector changes in both grids go to doGridStockChange; GridOut's third
            // selector, handled by doCargoInfoChange, has no counterpart in GridIn.
            _卍GridOut卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            _卍GridOut卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCargoInfoChange);
            // Two selector columns per grid share doPtypeChange: columns 4 and 5 in GridOut, and
            // columns 2 and 3 in GridIn.
            _卍GridOut卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            _卍GridOut卍xWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            // GridOut's sixth selector uses doItemChange, while GridIn's fourth uses
            // doItemChangeForOnlyCargo.
            _卍GridOut卍xWSelectorColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            // GridOut has separate handlers for its two date columns, while GridIn sends both of
            // its date columns to doProduceDateOrValidDateEnter.
            _卍GridOut卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateInfoChange);
            _卍GridOut卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doValidDateChange);
            // Number columns 1 to 7 map to the same handlers in both grids: doQtyChange,
            // doNSalePriceChange, doMQtyChange, doCurmSalePriceChange, doTotalChange,
            // doUnitRateChange and doNQtyChange, in that order.
            _卍GridOut卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            _卍GridOut卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
            // doNoCostDisplayText supplies display text for number columns 2, 4 and 5 in both
            // grids, so this one method controls how all six of those columns are shown.
            _卍GridOut卍xWNumberColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // Double-clicking the text column calls selectUnit in both grids.
            _卍GridOut卍textColumn1.DoubleClick += new System.EventHandler(action.selectUnit);
            // Only GridOut's third number column also answers a double-click, through
            // doQtyDblClick.
            _卍GridOut卍xWNumberColumn3.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            _卍GridOut卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            _卍GridOut卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            _卍GridOut卍xWNumberColumn4.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            _卍GridOut卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTotalChange);
            _卍GridOut卍xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            _卍GridOut卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            _卍GridOut卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            // GridIn repeats GridOut's row-level wiring except for CellBeginEdit and
            // CellRendering.
            this.GridIn.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.GridIn.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.GridIn.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.GridIn.Change += new System.EventHandler(action.doDataChange);
            this.GridIn.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            this.GridIn.GotFocus += new System.EventHandler(action.doLoadSerial);
            this.GridIn.LeftCornerHeaderRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridLeftCornerHeaderRenderingEventArgs>(action.DoLeftCornerHeaderRendering);
            _卍GridIn卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            _卍GridIn卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            _卍GridIn卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            _卍GridIn卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChangeForOnlyCargo);
            _卍GridIn卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
            _卍GridIn卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
            _卍GridIn卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            _卍GridIn卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
            _卍GridIn卍xWNumberColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            _卍GridIn卍textColumn1.DoubleClick += new System.EventHandler(action.selectUnit);
            _卍GridIn卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            _卍GridIn卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            _卍GridIn卍xWNumberColumn4.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            _卍GridIn卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTotalChange);
            _卍GridIn卍xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            _卍GridIn卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            _卍GridIn卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            // GridIn's fifth selector column has only a display-text handler and no Change
            // handler.
            _卍GridIn卍xWSelectorColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            // Pressing Enter in QueryFilter and clicking QueryPtype run the same doMultQueryPtype.
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            // acReport gets detail-list, detail-data and master-data handlers.
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.InitDetailData += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailDataEventArgs>(action.doInitReportDetailData);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // The local report action gets master-data and detail-list handlers, but no
            // InitDetailData handler is attached to it.
            _reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            _reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
        }
    }
}
