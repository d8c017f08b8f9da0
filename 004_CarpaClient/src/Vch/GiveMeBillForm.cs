/*
 * Builds a bill-entry form by looking up each control of its layout by name and routing the
 * controls' events to handler methods on a GiveMeBillAction. InitializeAction first fetches every
 * control, keeping most in fields and some only as locals. It then casts the form's Action and
 * subscribes the handlers. Subscribing needs the controls already in hand, so the lookups must
 * come first. The form itself keeps no logic beyond this wiring; every reaction to input, menus,
 * hotkeys, grid edits and printing runs in the action's methods.
 */
using System;
using SelneFen.Vch;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
    /// <summary>
    /// The form holds no state of its own besides references to its controls, and other code
    /// reaches them through these internal fields.
    /// </summary>
    public class GiveMeBillForm : Form
    {
        /// <summary>
        /// Hidden fields carry values on the form without showing them. The form only fetches them
        /// here and subscribes to none of their events, so any reading or writing of their values
        /// happens elsewhere.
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
        internal HiddenField BuySaleBillId;
        /// <summary>
        /// Text labels and the VIP card label are fetched but get no handlers here.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        internal Label VipCardNote;
        /// <summary>
        /// The assistant button and its popup menu are fetched, but only the menu items below are
        /// given Click handlers.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem StockQtyInTime;
        internal MenuItem BuyBillInfo;
        internal MenuItem ShowHeadDetail;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem ImportBill;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem RefreashAccountQty;
        internal MenuItem DeleteIsQtyZero;
        internal MenuItem Importbillinfo;
        /// <summary>
        /// The flow panel and its parent panel are layout containers for the header editors that
        /// follow; none of their events is subscribed here.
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
        internal TextEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal TextEdit entryCode;
        internal DateLimitEdit StockInDeadline;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// This grid has its own Change, selection, edit and double-click events wired below,
        /// separate from the events of its individual columns.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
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
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        internal CloseButton btnClose;

        /// <summary>
        /// The debugger steps over this method, and it should run once per form. Running it again
        /// would add every handler a second time, so each event would then fire its handler twice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each lookup passes the control's name as a string, so a name must match the layout's
            // name exactly, case included.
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
            BuySaleBillId = GetControl<HiddenField>("BuySaleBillId");
            // Hotkeys are kept only as locals because nothing but the subscriptions further down
            // needs them.
            Hotkey gridFocusHotkey = GetControl<Hotkey>("__hotkey1");
            Checke = GetControl<TextLabel>("Checke");
            UpdateE = GetControl<TextLabel>("UpdateE");
            Checker = GetControl<TextLabel>("Checker");
            Tallyer = GetControl<TextLabel>("Tallyer");
            VipCardNote = GetControl<Label>("VipCardNote");
            BillAssistant = GetControl<XWMenuButton>("BillAssistant");
            pmDropDown = GetControl<PopupMenu>("pmDropDown");
            StockQtyInTime = GetControl<MenuItem>("StockQtyInTime");
            BuyBillInfo = GetControl<MenuItem>("BuyBillInfo");
            ShowHeadDetail = GetControl<MenuItem>("ShowHeadDetail");
            modifyBill = GetControl<MenuItem>("modifyBill");
            RedWord = GetControl<MenuItem>("RedWord");
            ImportBill = GetControl<MenuItem>("ImportBill");
            btnBillLog = GetControl<MenuItem>("btnBillLog");
            btnUpFile = GetControl<MenuItem>("btnUpFile");
            btnPrintRecord = GetControl<MenuItem>("btnPrintRecord");
            btnAddPrintCount = GetControl<MenuItem>("btnAddPrintCount");
            btnBillCustom = GetControl<MenuItem>("btnBillCustom");
            btnSendMessage = GetControl<MenuItem>("btnSendMessage");
            RefreashAccountQty = GetControl<MenuItem>("RefreashAccountQty");
            DeleteIsQtyZero = GetControl<MenuItem>("DeleteIsQtyZero");
            Importbillinfo = GetControl<MenuItem>("Importbillinfo");
            FlowPanelParent = GetControl<VPanel>("FlowPanelParent");
            FlowPanel = GetControl<FlowPanel>("FlowPanel");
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
            Explain = GetControl<XWSelectorEdit>("Explain");
            Comment = GetControl<XWSelectorEdit>("Comment");
            entryCode = GetControl<TextEdit>("entryCode");
            StockInDeadline = GetControl<DateLimitEdit>("StockInDeadline");
            pnlList = GetControl<VPanel>("pnlList");
            customPanel = GetControl<VPanel>("customPanel");
            // Three more hotkeys are fetched here. The buyBillHotkey local later shares its
            // handler with the BuyBillInfo menu item.
            Hotkey ctrlShiftF2Hotkey = GetControl<Hotkey>("__hotkey2");
            Hotkey buyBillHotkey = GetControl<Hotkey>("__hotkey3");
            Hotkey pjtmHotkey = GetControl<Hotkey>("__hotkey4");
            Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // Grid columns are fetched by their own control names and kept only as locals for
            // event wiring. Renaming a column in the layout would break the matching string here.
            XWSelectorColumn stockColumn = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn cargoInfoColumn = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn ptypeColumn = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWSelectorColumn ptypeCodeColumn = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            XWSelectorColumn itemColumn = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            DateColumn produceDateColumn = GetControl<DateColumn>("__卍Grid卍dateColumn1");
            DateColumn validDateColumn = GetControl<DateColumn>("__卍Grid卍dateColumn2");
            TextColumn unitColumn = GetControl<TextColumn>("__卍Grid卍textColumn1");
            XWNumberColumn mQtyColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn qtyColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn unitRateColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWNumberColumn nQtyColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            // The dynamic column is wired only to BeforeNotifyConfig, not to Change like the other
            // editable columns.
            XWDynamicColumn dynamicColumn = GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            XWNumberColumn referPriceColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            XWSelectorColumn serialColumn = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            SerialPanel = GetControl<ExpandablePageControl>("SerialPanel");
            SerialPanelRun = GetControl<Run>("SerialPanelRun");
            UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<TextEdit>("QueryFilter");
            QueryPtype = GetControl<Button>("QueryPtype");
            auditBill = GetControl<Button>("auditBill");
            auditBillProcess = GetControl<Button>("auditBillProcess");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            // The two report actions are separate objects, and each later gets its own pair of
            // master-data and detail-list handlers.
            ReportAction billReportAction = GetControl<ReportAction>("__reportAction1");
            SerialPrint = GetControl<XWPrintButton>("SerialPrint");
            ReportAction serialReportAction = GetControl<ReportAction>("__reportAction2");
            SerialPrintNum = GetControl<DropDownEdit>("SerialPrintNum");
            LoadAuditBill = GetControl<Button>("LoadAuditBill");
            LoadDraft = GetControl<Button>("LoadDraft");
            VaildataDraft = GetControl<Button>("VaildataDraft");
            VaildataSave = GetControl<Button>("VaildataSave");
            btnQueryAtype = GetControl<Button>("btnQueryAtype");
            btnClose = GetControl<CloseButton>("btnClose");

            // The direct cast throws InvalidCastException if the form's Action is not a
            // GiveMeBillAction, so this form works only with that action type.
            GiveMeBillAction action = (GiveMeBillAction)Action;
            // Form-level Change and Closing go to the action before any control-level handlers are
            // attached.
            Change += action.doFormChange;
            Closing += action.doFormClose;
            gridFocusHotkey.Execute += action.doGridFocus;
            StockQtyInTime.Click += action.doStockQtyInTime;
            BuyBillInfo.Click += action.doShowBuyBil;
            ShowHeadDetail.Click += action.doShowHeadDetail;
            modifyBill.Click += action.doModiBill;
            RedWord.Click += action.doRedWord;
            ImportBill.Click += action.doImportBill;
            btnBillLog.Click += action.dobtnBillLog;
            btnUpFile.Click += action.DoUpFile;
            btnPrintRecord.Click += action.dobtnPrintRecord;
            btnAddPrintCount.Click += action.doAddPrintCount;
            btnBillCustom.Click += action.doBillCustom;
            btnSendMessage.Click += action.doSendMessage;
            RefreashAccountQty.Click += action.DoRefreashAccountQty;
            DeleteIsQtyZero.Click += action.DoDeleteIsQtyZero;
            Importbillinfo.Click += action.doImport;
            // Bill date, bill code, department, stock-in deadline and the grid's Change event all
            // feed the same doDataChange handler. That handler cannot tell these sources apart
            // except by its event arguments.
            BillDate.Change += action.doDataChange;
            BillCode.Change += action.doDataChange;
            // Subsite, Btype, Employee and Stock each get their own change handler instead of the
            // shared doDataChange. Denominated is fetched but has no handler attached here.
            Subsite.Change += action.doStypeChange;
            Btype.Change += action.doBtypeChange;
            Employee.Change += action.doEtypeChange;
            Department.Change += action.doDataChange;
            Stock.Change += action.doKtypeChange;
            Currency.Change += action.CurrencyChange;
            // Explain and Comment each take both a Change and an EnterPress handler, so pressing
            // Enter reaches the action separately from a value change.
            Explain.Change += action.doExpDataChange;
            Explain.EnterPress += action.doExpEnterPress;
            Comment.Change += action.doComDataChange;
            Comment.EnterPress += action.doComEnterPress;
            entryCode.EnterPress += action.DoEntryCodeEnter;
            StockInDeadline.Change += action.doDataChange;
            ctrlShiftF2Hotkey.Execute += action.doCtrlShiftF2;
            // The hotkey and the BuyBillInfo menu item share doShowBuyBil, so both paths run the
            // same code.
            buyBillHotkey.Execute += action.doShowBuyBil;
            pjtmHotkey.Execute += action.doPjtm;
            // SelectionBeforeChanged is subscribed before SelectionChanged. Each grid event still
            // fires at its own moment, whatever the order of subscription.
            Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            Grid.Change += action.doDataChange;
            Grid.NewRecord += action.doNewRecord;
            Grid.CellBeginEdit += action.doGridCellBeginEdit;
            // Double-clicking a row and changing the selection go to two different serial
            // handlers, doDisplayRowSerial and doLoadSerial.
            Grid.RowDoubleClick += action.doDisplayRowSerial;
            Grid.SelectionChanged += action.doLoadSerial;
            stockColumn.Change += action.doGridStockChange;
            cargoInfoColumn.Change += action.doCargoInfoChange;
            // The product column and the product-code column share doPtypeChange, so editing
            // either one runs the same logic.
            ptypeColumn.Change += action.doPtypeChange;
            ptypeCodeColumn.Change += action.doPtypeChange;
            itemColumn.Change += action.doItemChange;
            // The produce-date and valid-date columns share one handler for both kinds of date
            // edit.
            produceDateColumn.Change += action.doProduceDateOrValidDateEnter;
            validDateColumn.Change += action.doProduceDateOrValidDateEnter;
            // The unit column reacts only to a double click through selectUnit. Typed edits in it
            // get no handler from this form.
            unitColumn.DoubleClick += action.selectUnit;
            mQtyColumn.Change += action.doMQtyChange;
            qtyColumn.Change += action.doQtyChange;
            unitRateColumn.Change += action.doUnitRateChange;
            nQtyColumn.Change += action.doNQtyChange;
            // The handler's name refers to another bill type, but it is bound to this form's
            // dynamic column as it stands.
            dynamicColumn.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
            // GetDisplayText handlers supply the text a cell shows. Here that applies to the
            // refer-price column, and below to the serial column.
            referPriceColumn.GetDisplayText += action.doNoReferPriceText;
            // A shortcut key and a double click on the serial column both open doViewOutSerial.
            serialColumn.ShortcutPress += action.doViewOutSerial;
            serialColumn.GetDisplayText += action.doGetSNDisplayText;
            serialColumn.DoubleClick += action.doViewOutSerial;
            // Pressing Enter in the filter box and clicking QueryPtype both run doMultQueryPtype,
            // so either one starts the same product query.
            QueryFilter.EnterPress += action.doMultQueryPtype;
            QueryPtype.Click += action.doMultQueryPtype;
            // The two audit buttons are wired to separate handlers, DoChechBill and
            // DoChechBillProcess.
            auditBill.Click += action.DoChechBill;
            auditBillProcess.Click += action.DoChechBillProcess;
            // The bill report action takes a detail-list handler and a master-data handler, both
            // provided by the action.
            billReportAction.InitDetailList += action.doInitReportDetailList;
            billReportAction.GetMasterData += action.doGetReportMasterData;
            // The serial report action uses its own separate pair of master and detail handlers,
            // subscribed in the opposite order to the bill report's pair.
            serialReportAction.GetMasterData += action.doGetSerialReportMasterData;
            serialReportAction.InitDetailList += action.doInitSerialReportDetailList;
            LoadAuditBill.Click += action.doLoadAuditBill;
            LoadDraft.Click += action.doLoadDraft;
            // VaildataDraft and VaildataSave share the doVaildata handler. Any difference between
            // the two paths has to come from the sender or from state held by the action.
            VaildataDraft.Click += action.doVaildata;
            VaildataSave.Click += action.doVaildata;
            // The audit-type query button is the last control wired. The close button is fetched
            // but gets no handler here.
            btnQueryAtype.Click += action.doQueryAuditAtype;
        }
    }
}
