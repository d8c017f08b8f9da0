/*
 * Looks up controls by string key and keeps most of them in internal fields. The grid's columns
 * and one report action are held in locals instead. Action is then cast to OtherInBillAction, and
 * its methods are attached to form, menu, header, grid, column, report and button events. Every
 * field stays null until InitializeAction runs, and the lookups come first because the += lines
 * dereference the same references. Several handlers serve more than one source, so changing one of
 * them affects every control wired to it below.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using System.Windows.Browser;
using CarpaClient.Coupon;
using Carpa.Silverlight.Framework;

namespace CarpaClient.OtherInOutBill
{
    public partial class OtherInBillForm : Form 
    {
        #region Form 조쌘넥땍屢

        /// <summary>
        /// The fourteen HiddenField fields get no handlers in this file. Being internal, they can
        /// be reached from any code in the assembly once InitializeAction has assigned them, and
        /// they read as null before that.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField DefaultQty;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        internal Galbenia.Windows.Controls.HiddenField GridType;
        internal Galbenia.Windows.Controls.HiddenField PriceTrack;
        internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
        internal Galbenia.Windows.Controls.HiddenField Costing;
        internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        /// <summary>
        /// These four TextLabel fields are assigned but not wired to any event here.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        /// <summary>
        /// BillAssistant and pmDropDown are fetched but get no handler of their own in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal Galbenia.Windows.Controls.MenuItem RefreashAccountQty;
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        /// <summary>
        /// The layout panels FlowPanelParent, FlowPanel, pnlList and customPanel are fetched, but
        /// this method wires no events to them.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        /// <summary>
        /// Of the header editors, all except Denominated and ExchangeRate get a Change, ButtonClick
        /// or EnterPress handler below.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
        internal Galbenia.Windows.Controls.SelectorEdit OtherOperationSort;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        internal Galbenia.Windows.Controls.DateLimitEdit StockInDeadline;
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// Grid gets six grid-level handlers; its columns are fetched separately as locals inside
        /// InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// SerialPanel, SerialPanelRun, UserCodeOrFullName, btnPrint, SerialPrint and
        /// SerialPrintNum are assigned without any handler in this file.
        /// </summary>
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        /// <summary>
        /// btnClose gets no Click handler here; the form's own Closing event is the only
        /// close-related hook wired in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        #endregion

        #region Action錦뒈

        /// <summary>
        /// This overrides the base form's hook. Every += below appends to the event's delegate
        /// list, so a second call would make each event invoke its handler twice. Each control and
        /// column is resolved by GetControl with a literal key.
        /// </summary>
        protected override void InitializeAction()
        {
            // The lookups run before any subscription. Moving a += above the lookup of its control
            // would dereference a field that is still null and throw NullReferenceException.
            BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            DefaultQty = GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            CheckIndex = GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            hdnGridReadOnly = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            hdnMngSerial = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            GridType = GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            PriceTrack = GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            DoubleUnit = GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            Costing = GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            IfMultiCode = GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            PrintOrder = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            PrintDraft = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            Checke = GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            UpdateE = GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            Tallyer = GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            BillAssistant = GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            pmDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            StockQtyInTime = GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            btnBillLog = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            RefreashAccountQty = GetControl<Galbenia.Windows.Controls.MenuItem>("RefreashAccountQty");
            DeleteIsQtyZero = GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            FlowPanelParent = GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            FlowPanel = GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            BillDate = GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            BillCode = GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            Btype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            Denominated = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            Department = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Stock = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            Currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            ExchangeRate = GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            OtherOperationSort = GetControl<Galbenia.Windows.Controls.SelectorEdit>("OtherOperationSort");
            Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            entryCode = GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            StockInDeadline = GetControl<Galbenia.Windows.Controls.DateLimitEdit>("StockInDeadline");
            pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The eighteen column references live only in these locals, so they are reachable only
            // inside this method, where their handlers are attached. Each key string is passed
            // exactly as written, so renaming a local does not change which column is looked up.
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn5 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn2 = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn7 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn6 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            SerialPanel = GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            SerialPanelRun = GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            UserCodeOrFullName = GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            QueryPtype = GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            acReport = GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            SerialPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // __reportAction1 is a second ReportAction that is kept only as a local. It receives
            // the serial-report handlers, while acReport receives the others.
            Galbenia.Windows.Controls.ReportAction __reportAction1 = GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            SerialPrintNum = GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            btnQueryAtype = GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // This is an explicit cast, so a non-null Action of another type throws
            // InvalidCastException. A null Action passes the cast but makes building the first
            // handler delegate below fail.
            OtherInBillAction action = (OtherInBillAction)Action;
            // The form-level Change event goes to doFormChange, which is a different handler from
            // the doDataChange used by individual header fields and by the grid.
            this.Change += new EventHandler(action.doFormChange);
            // Closing passes a CancelEventArgs, whose Cancel flag is available to doFormClose.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            // Each of the twelve menu items maps to its own Click handler; none is shared.
            StockQtyInTime.Click += new EventHandler(action.doStockQtyInTime);
            ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            modifyBill.Click += new EventHandler(action.doModiBill);
            RedWord.Click += new EventHandler(action.doRedWord);
            btnBillLog.Click += new EventHandler(action.dobtnBillLog);
            btnUpFile.Click += new EventHandler(action.DoUpFile);
            btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            btnBillCustom.Click += new EventHandler(action.doBillCustom);
            btnSendMessage.Click += new EventHandler(action.doSendMessage);
            RefreashAccountQty.Click += new EventHandler(action.DoRefreashAccountQty);
            DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
            // doDataChange is shared by five sources: BillDate, BillCode, Department,
            // StockInDeadline and the grid's Change event. It can only tell them apart through its
            // sender argument or other state.
            BillDate.Change += new EventHandler(action.doDataChange);
            BillCode.Change += new EventHandler(action.doDataChange);
            // Handler names do not follow the control names: Subsite goes to doStypeChange,
            // Employee to doEtypeChange and Stock to doKtypeChange. Trace these by handler name,
            // not by field name.
            Subsite.Change += new EventHandler(action.doStypeChange);
            Btype.Change += new EventHandler(action.doBtypeChange);
            Employee.Change += new EventHandler(action.doEtypeChange);
            Department.Change += new EventHandler(action.doDataChange);
            this.Stock.Change += new EventHandler(action.doKtypeChange);
            // Currency has its own handler, while ExchangeRate and Denominated get none in this
            // method.
            Currency.Change += new EventHandler(action.CurrencyChange);
            // OtherOperationSort is wired through ButtonClick rather than Change, so only its
            // button click is subscribed here.
            OtherOperationSort.ButtonClick += new EventHandler(action.doSelectOperationSort);
            // Explain and Comment each get a Change handler plus an EnterPress handler that takes
            // EnterPressEventArgs, and the two pairs are separate methods.
            Explain.Change += new EventHandler(action.doExpDataChange);
            Explain.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            Comment.Change += new EventHandler(action.doComDataChange);
            Comment.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            // entryCode is subscribed only for Enter, not for Change.
            entryCode.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            StockInDeadline.Change += new EventHandler(action.doDataChange);
            // NewRecord and CellBeginEdit pass the grid library's typed argument classes, so their
            // handlers must accept those types or a base of them.
            this.Grid.NewRecord += new EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
            // SelectionBeforeChanged and SelectionChanged go to different methods,
            // doSelectionBeforeChanged and doLoadSerial. The grid, not this method, decides when
            // each of them fires.
            this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            this.Grid.Change += new EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new EventHandler(action.doLoadSerial);
            // Column Change events pass ColumnChangeEventArgs. The third and fourth selector
            // columns share doPtypeChange, while the first, second and fifth each have their own
            // handler.
            __卍Grid卍xWSelectorColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            __卍Grid卍xWSelectorColumn2.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCargoInfoChange);
            __卍Grid卍xWSelectorColumn3.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __卍Grid卍xWSelectorColumn4.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __卍Grid卍xWSelectorColumn5.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            // Both date columns send LostFocus to the same doProduceDateOrValidDateEnter but keep
            // separate Change handlers. Their subscription order differs between the two columns,
            // which has no effect because each event on each column has a single handler.
            __卍Grid卍dateColumn1.LostFocus += new EventHandler(action.doProduceDateOrValidDateEnter);
            __卍Grid卍dateColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateInfoChange);
            __卍Grid卍dateColumn2.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doValidDateChange);
            __卍Grid卍dateColumn2.LostFocus += new EventHandler(action.doProduceDateOrValidDateEnter);
            // textColumn1 reports value changes, while textColumn2 is wired only for a
            // double-click, through selectUnit.
            __卍Grid卍textColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGoodsNumberChange);
            __卍Grid卍textColumn2.DoubleClick += new EventHandler(action.selectUnit);
            // All seven number columns have a Change handler, each a different method. Columns
            // five to seven additionally share doNoCostDisplayText for GetDisplayText.
            __卍Grid卍xWNumberColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            __卍Grid卍xWNumberColumn2.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            __卍Grid卍xWNumberColumn3.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            __卍Grid卍xWNumberColumn4.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            // doNoCostDisplayText serves three columns, so any column-specific behaviour must come
            // from its ColumnGetDisplayTextEventArgs or its sender.
            __卍Grid卍xWNumberColumn5.GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn5.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            __卍Grid卍xWNumberColumn6.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            __卍Grid卍xWNumberColumn6.GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn7.GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn7.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
            // The sixth selector column has no Change handler; it is wired only to supply display
            // text through doGetSNDisplayText.
            __卍Grid卍xWSelectorColumn6.GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            // BeforeNotifyConfig uses the NotifyConfigEventHandler delegate type rather than
            // EventHandler<T>, so its handler follows that delegate's signature.
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // doMultQueryPtype is bound both to QueryFilter's EnterPress and to QueryPtype's
            // Click, so its single signature has to fit both EventHandler<EnterPressEventArgs> and
            // EventHandler. Pressing Enter in the filter and clicking the button reach the same
            // code.
            QueryFilter.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
            // auditBill and auditBillProcess call two distinct handlers, DoChechBill and
            // DoChechBillProcess.
            auditBill.Click += new EventHandler(action.DoChechBill);
            // Each ReportAction is given a pair of handlers, one for master data and one for the
            // detail list. The pair for acReport and the pair for __reportAction1 are distinct
            // methods.
            acReport.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            acReport.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            __reportAction1.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
            LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
            btnQueryAtype.Click += new EventHandler(action.doQueryAuditAtype);
            // LoadDraft has its own handler, separate from the handler shared by the next two
            // buttons.
            LoadDraft.Click += new EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave both call doVaildata, so anything that should differ
            // between them has to be decided inside that method from the sender argument or form
            // state.
            VaildataDraft.Click += new EventHandler(action.doVaildata);
            VaildataSave.Click += new EventHandler(action.doVaildata);

        }

        #endregion
    }
}
