/*
 * Binds a borrow-back bill entry form to BorrowBackBillAction. InitializeAction first looks up
 * every named control: hidden fields, header editors, the FXGrid and its columns, print and report
 * actions, and the load, audit and validate buttons. Most are stored in internal fields, and a few
 * (two hotkeys, seven grid columns and a second ReportAction) are kept only in locals. It then
 * casts this.Action and attaches form, menu, header, grid, column, report and button events to the
 * action's handlers. Several events share one handler, so changing such a handler affects every
 * control that feeds it.
 */
namespace CarpaClient.Vch
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using Galbenia.Windows.Controls;
    using Run = Galbenia.Windows.Controls.Run;
    using MenuItem = Galbenia.Windows.Controls.MenuItem;
    using Label = Galbenia.Windows.Controls.Label;
    using Button = Galbenia.Windows.Controls.Button;
    using CarpaClient.Controls;
    using CarpaClient.Utils;

    public class BorrowBackBillForm : Form
    {
        /// <summary>
        /// The thirteen HiddenFields from BillType to UserConfig get no event handlers here; they
        /// are only fetched and stored.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField GridType;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal TextLabel Checke;
        internal TextLabel Checker;
        internal TextLabel UpdateE;
        internal Label VipCardNote;
        /// <summary>
        /// BillAssistant and pmDropDown are stored without handlers, while the ten MenuItems after
        /// them each get a separate Click handler.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnUpFile;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem DeleteIsQtyZero;
        internal MenuItem ShowHeadDetail;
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
        /// <summary>
        /// ExchangeRate is the only header editor that gets no handler in InitializeAction.
        /// </summary>
        internal TextEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// Grid is stored, but its seven columns are fetched into locals and used only for wiring.
        /// </summary>
        internal FXGrid Grid;
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        internal Button auditBillProcess;
        internal XWPrintButton btnPrint;
        /// <summary>
        /// acReport is stored. A second ReportAction, __reportAction1, is fetched as a local and
        /// given its own pair of handlers.
        /// </summary>
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        internal DropDownEdit SerialPrintNum;
        internal Button LoadLendBill;
        internal Button LoadDraft;
        internal Button LoadAuditBill;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        /// <summary>
        /// btnClose gets no Click handler here; the form's Closing event is the one wired to
        /// doFormClose.
        /// </summary>
        internal CloseButton btnClose;
    
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // Every GetControl call must come before the cast and the += lines below, since
            // subscribing through a field that has not been assigned yet would throw
            // NullReferenceException.
            this.BillType = base.GetControl<HiddenField>("BillType");
            this.DefaultQty = base.GetControl<HiddenField>("DefaultQty");
            this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = base.GetControl<HiddenField>("hdnMngSerial");
            this.GridType = base.GetControl<HiddenField>("GridType");
            this.DoubleUnit = base.GetControl<HiddenField>("DoubleUnit");
            this.Costing = base.GetControl<HiddenField>("Costing");
            this.IfMultiCode = base.GetControl<HiddenField>("IfMultiCode");
            this.PrintOrder = base.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<HiddenField>("UserConfig");
            this.Checke = base.GetControl<TextLabel>("Checke");
            this.Checker = base.GetControl<TextLabel>("Checker");
            this.UpdateE = base.GetControl<TextLabel>("UpdateE");
            this.VipCardNote = base.GetControl<Label>("VipCardNote");
            this.BillAssistant = base.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<PopupMenu>("pmDropDown");
            this.btnPrintRecord = base.GetControl<MenuItem>("btnPrintRecord");
            this.btnUpFile = base.GetControl<MenuItem>("btnUpFile");
            this.btnAddPrintCount = base.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<MenuItem>("btnSendMessage");
            this.modifyBill = base.GetControl<MenuItem>("modifyBill");
            this.RedWord = base.GetControl<MenuItem>("RedWord");
            this.btnBillLog = base.GetControl<MenuItem>("btnBillLog");
            this.DeleteIsQtyZero = base.GetControl<MenuItem>("DeleteIsQtyZero");
            this.ShowHeadDetail = base.GetControl<MenuItem>("ShowHeadDetail");
            this.FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.Btype = base.GetControl<XWSelectorEdit>("Btype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.Stock = base.GetControl<XWSelectorEdit>("Stock");
            this.Currency = base.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<TextEdit>("ExchangeRate");
            this.Explain = base.GetControl<XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.pnlList = base.GetControl<VPanel>("pnlList");
            this.customPanel = base.GetControl<VPanel>("customPanel");
            // The two hotkeys are kept only as locals; their Execute events go to doCtrlShiftF2
            // and doCtrlG.
            Hotkey __hotkey1 = base.GetControl<Hotkey>("__hotkey1");
            Hotkey __hotkey2 = base.GetControl<Hotkey>("__hotkey2");
            this.Grid = base.GetControl<FXGrid>("Grid");
            // These column locals exist only for the column events wired further down.
            XWSelectorColumn __卍Grid卍xWSelectorColumn1 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn __卍Grid卍xWSelectorColumn2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn __卍Grid卍xWSelectorColumn3 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWNumberColumn __卍Grid卍xWNumberColumn1 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn __卍Grid卍xWNumberColumn2 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn __卍Grid卍xWNumberColumn3 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWDynamicColumn __卍Grid卍xWDynamicColumn1 = base.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.SerialPanel = base.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<Run>("SerialPanelRun");
            this.UserCodeOrFullName = base.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Button>("QueryPtype");
            this.auditBill = base.GetControl<Button>("auditBill");
            this.auditBillProcess = base.GetControl<Button>("auditBillProcess");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.SerialPrint = base.GetControl<XWPrintButton>("SerialPrint");
            // __reportAction1 is fetched between SerialPrint and SerialPrintNum but is wired only
            // later, to doGetSerialReportMasterData and doInitSerialReportDetailList.
            ReportAction __reportAction1 = base.GetControl<ReportAction>("__reportAction1");
            this.SerialPrintNum = base.GetControl<DropDownEdit>("SerialPrintNum");
            this.LoadLendBill = base.GetControl<Button>("LoadLendBill");
            this.LoadDraft = base.GetControl<Button>("LoadDraft");
            this.LoadAuditBill = base.GetControl<Button>("LoadAuditBill");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Button>("VaildataSave");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            // An Action of any other type makes this cast throw InvalidCastException after every
            // lookup has run but before any handler is attached.
            BorrowBackBillAction action = ((BorrowBackBillAction)(this.Action));
            // Form-level Change and Closing go to doFormChange and doFormClose, which are separate
            // from the per-control doDataChange handler below.
            base.Change += action.doFormChange;
            base.Closing += action.doFormClose;
            this.btnPrintRecord.Click += action.dobtnPrintRecord;
            this.btnUpFile.Click += action.DoUpFile;
            this.btnAddPrintCount.Click += action.doAddPrintCount;
            this.btnBillCustom.Click += action.doBillCustom;
            this.btnSendMessage.Click += action.doSendMessage;
            this.modifyBill.Click += action.doModiBill;
            this.RedWord.Click += action.doRedWord;
            this.btnBillLog.Click += action.dobtnBillLog;
            this.DeleteIsQtyZero.Click += action.DoDeleteIsQtyZero;
            this.ShowHeadDetail.Click += action.doShowHeadDetail;
            // doDataChange is shared by BillDate, BillCode, Department and Grid.Change, so it
            // receives events from header editors and from the grid and must handle either kind of
            // sender.
            this.BillDate.Change += action.doDataChange;
            this.BillCode.Change += action.doDataChange;
            // Subsite, Btype, Employee, Stock, Currency, Explain and Comment each have a dedicated
            // Change handler.
            this.Subsite.Change += action.doStypeChange;
            this.Btype.Change += action.doBtypeChange;
            this.Employee.Change += action.doEtypeChange;
            this.Department.Change += action.doDataChange;
            this.Stock.Change += action.doKtypeChange;
            this.Currency.Change += action.CurrencyChange;
            // Explain and Comment each get both a Change and an EnterPress handler, four distinct
            // methods in all.
            this.Explain.Change += action.doExpDataChange;
            this.Explain.EnterPress += action.doExpEnterPress;
            this.Comment.Change += action.doComDataChange;
            this.Comment.EnterPress += action.doComEnterPress;
            __hotkey1.Execute += action.doCtrlShiftF2;
            __hotkey2.Execute += action.doCtrlG;
            // Each grid event reaches a different handler, except Change, which reuses
            // doDataChange.
            this.Grid.NewRecord += action.doNewRecord;
            this.Grid.CellBeginEdit += action.doGridCellBeginEdit;
            this.Grid.RowDoubleClick += action.doDisplayRowSerial;
            this.Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            this.Grid.Change += action.doDataChange;
            this.Grid.SelectionChanged += action.doLoadSerial;
            // Column 1 routes both ShortcutPress and DoubleClick to doViewOutSerial, so the
            // shortcut and a double-click behave the same; its display text comes from
            // doGetSNDisplayText.
            __卍Grid卍xWSelectorColumn1.ShortcutPress += action.doViewOutSerial;
            __卍Grid卍xWSelectorColumn1.GetDisplayText += action.doGetSNDisplayText;
            __卍Grid卍xWSelectorColumn1.DoubleClick += action.doViewOutSerial;
            // DoPtypeChange and doPtypeChange differ only in case, and C# treats them as distinct
            // methods, so columns 2 and 3 run different handlers.
            __卍Grid卍xWSelectorColumn2.Change += action.DoPtypeChange;
            __卍Grid卍xWSelectorColumn3.Change += action.doPtypeChange;
            // The three number columns each report changes to their own handler: doQtyChange,
            // doUnitRateChange and doNQtyChange.
            __卍Grid卍xWNumberColumn1.Change += action.doQtyChange;
            __卍Grid卍xWNumberColumn2.Change += action.doUnitRateChange;
            __卍Grid卍xWNumberColumn3.Change += action.doNQtyChange;
            // The dynamic column is wired only for BeforeNotifyConfig.
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
            // Pressing Enter in QueryFilter and clicking QueryPtype both call doMultQueryPtype, so
            // the two entry points behave the same.
            this.QueryFilter.EnterPress += action.doMultQueryPtype;
            this.QueryPtype.Click += action.doMultQueryPtype;
            this.auditBill.Click += action.DoChechBill;
            this.auditBillProcess.Click += action.DoChechBillProcess;
            // acReport and __reportAction1 each get an InitDetailList and a GetMasterData handler,
            // and the two report actions use separate pairs.
            this.acReport.InitDetailList += action.doInitReportDetailList;
            this.acReport.GetMasterData += action.doGetReportMasterData;
            __reportAction1.GetMasterData += action.doGetSerialReportMasterData;
            __reportAction1.InitDetailList += action.doInitSerialReportDetailList;
            // LoadLendBill, LoadDraft and LoadAuditBill each have their own Click handler.
            this.LoadLendBill.Click += action.doOldBorrowBill;
            this.LoadDraft.Click += action.doLoadDraft;
            this.LoadAuditBill.Click += action.doLoadAuditBill;
            // VaildataDraft and VaildataSave share doVaildata, so that one method serves both
            // buttons and can only tell them apart by its sender.
            this.VaildataDraft.Click += action.doVaildata;
            this.VaildataSave.Click += action.doVaildata;
        }
    }
}
