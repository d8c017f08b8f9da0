/*
 * Connects the lend bill entry form's controls to a LendBillAction. InitializeAction looks up
 * every named control. Most are kept in internal fields, but two hotkeys, seven grid columns and a
 * second report action are kept only in locals. It then casts Action and attaches handlers for
 * form change and close, the menu items, the header editors, the grid and its columns, the query
 * box, audit, the report callbacks, and the draft and validation buttons. All behaviour sits in
 * the action, and each lookup has to come before the subscription that uses it.
 */
using System;
using SelneFen.Vch;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Utils;
using CarpaServer.Service;
using CarpaClient.Controls;
using System.Runtime.Serialization.Json;


namespace CarpaClient.Vch
{
    /// <summary>
    /// The fields are internal, so code in the same assembly can reach the controls once
    /// InitializeAction has assigned them. Before that they are null.
    /// </summary>
    public class LendBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// None of these hidden fields gets a handler in this class; they are only resolved and
        /// stored.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField DefaultQty;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        internal Galbenia.Windows.Controls.HiddenField GridType;
        internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
        internal Galbenia.Windows.Controls.HiddenField Costing;
        internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        internal Galbenia.Windows.Controls.Label VipCardNote;
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// FXGrid holding the bill's rows. Its columns are not kept as fields; they are fetched as
        /// locals further down so their events can be wired.
        /// </summary>
        internal FXGrid Grid;
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// Left empty because every field is assigned in InitializeAction, not here.
        /// </summary>
        public LendBillForm()
        {
        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger treat this lookup-and-wire method as non-user
        /// code and step over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            DefaultQty = GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            CheckIndex = GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            hdnGridReadOnly = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            hdnMngSerial = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            GridType = GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            DoubleUnit = GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            Costing = GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            IfMultiCode = GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            PrintOrder = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            PrintDraft = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            Checke = GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            UpdateE = GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            VipCardNote = GetControl<Galbenia.Windows.Controls.Label>("VipCardNote");
            BillAssistant = GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            pmDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            btnBillLog = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            DeleteIsQtyZero = GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            FlowPanelParent = GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            FlowPanel = GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            BillDate = GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            BillCode = GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            Btype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            Department = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Stock = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            Currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            ExchangeRate = GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // The two hotkeys are held only in locals. Their Execute handlers are attached below,
            // and any later code that needs them must look them up again by name.
            Galbenia.Windows.Controls.Hotkey ctrlShiftF2Hotkey = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey ctrlGHotkey = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Grid = GetControl<FXGrid>("Grid");
            // Grid columns are fetched by their generated control names and kept only in locals. A
            // column renamed in the layout no longer matches the string passed here.
            Galbenia.Windows.Controls.XWSelectorColumn serialColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeOtherColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWNumberColumn qtyColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn unitRateColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn nQtyColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWDynamicColumn dynamicColumn = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            SerialPanel = GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            SerialPanelRun = GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            UserCodeOrFullName = GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            QueryPtype = GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            acReport = GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            SerialPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // A second ReportAction, separate from acReport and kept only in a local. It gets its
            // own master-data and detail-list callbacks below.
            Galbenia.Windows.Controls.ReportAction serialReport = GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            SerialPrintNum = GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // This is a direct cast, so an Action that is not a LendBillAction throws
            // InvalidCastException before any handler is attached.
            LendBillAction action = (LendBillAction)Action;
            // These handlers are on the form itself: Change reaches doFormChange and Closing
            // reaches doFormClose.
            Change += action.doFormChange;
            Closing += action.doFormClose;
            // Each of the ten menu items gets its own distinct handler, so none of them has to
            // inspect the sender to know which item was clicked.
            btnPrintRecord.Click += action.dobtnPrintRecord;
            btnUpFile.Click += action.DoUpFile;
            btnAddPrintCount.Click += action.doAddPrintCount;
            btnBillCustom.Click += action.doBillCustom;
            btnSendMessage.Click += action.doSendMessage;
            modifyBill.Click += action.doModiBill;
            RedWord.Click += action.doRedWord;
            btnBillLog.Click += action.dobtnBillLog;
            DeleteIsQtyZero.Click += action.DoDeleteIsQtyZero;
            ShowHeadDetail.Click += action.doShowHeadDetail;
            // doDataChange is the shared handler for BillDate, BillCode, Department and
            // Grid.Change. Subsite, Btype, Employee, Stock, Currency, Explain and Comment each get
            // a dedicated handler instead.
            BillDate.Change += action.doDataChange;
            BillCode.Change += action.doDataChange;
            Subsite.Change += action.doStypeChange;
            Btype.Change += action.doBtypeChange;
            Employee.Change += action.doEtypeChange;
            Department.Change += action.doDataChange;
            this.Stock.Change += action.doKtypeChange;
            Currency.Change += action.CurrencyChange;
            // Explain and Comment each get two handlers, one for Change and one for EnterPress, so
            // pressing Enter runs separate logic from a value change.
            Explain.Change += action.doExpDataChange;
            Explain.EnterPress += action.doExpEnterPress;
            Comment.Change += action.doComDataChange;
            Comment.EnterPress += action.doComEnterPress;
            // The hotkeys exist only as locals, so these subscriptions are the only link between
            // the key presses and the action.
            ctrlShiftF2Hotkey.Execute += action.doCtrlShiftF2;
            ctrlGHotkey.Execute += action.doCtrlG;
            // The grid feeds six events to the action. Row double-click goes to
            // doDisplayRowSerial, and the two selection events go to different handlers.
            Grid.NewRecord += action.doNewRecord;
            Grid.CellBeginEdit += action.doGridCellBeginEdit;
            Grid.RowDoubleClick += action.doDisplayRowSerial;
            Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            Grid.Change += action.doDataChange;
            Grid.SelectionChanged += action.doLoadSerial;
            // A shortcut press and a double-click on the serial column both run doViewOutSerial.
            // GetDisplayText lets the action supply the text shown in that column's cells.
            serialColumn.ShortcutPress += action.doViewOutSerial;
            serialColumn.GetDisplayText += action.doGetSNDisplayText;
            serialColumn.DoubleClick += action.doViewOutSerial;
            // Both product columns share doPtypeChange, so an edit in either column runs the same
            // handler.
            ptypeColumn.Change += action.doPtypeChange;
            ptypeOtherColumn.Change += action.doPtypeChange;
            // Quantity, unit rate and the nQty column each have their own change handler, so an
            // edit in one runs only that column's logic.
            qtyColumn.Change += action.doQtyChange;
            unitRateColumn.Change += action.doUnitRateChange;
            nQtyColumn.Change += action.doNQtyChange;
            // The dynamic column's handler is named SaleBillAction_BeforeNotifyConfig, but as the
            // cast shows it is a member of LendBillAction.
            dynamicColumn.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
            // Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype.
            QueryFilter.EnterPress += action.doMultQueryPtype;
            QueryPtype.Click += action.doMultQueryPtype;
            // The two audit buttons have separate handlers: DoChechBill and DoChechBillProcess.
            auditBill.Click += action.DoChechBill;
            auditBillProcess.Click += action.DoChechBillProcess;
            // acReport and serialReport each get an InitDetailList and a GetMasterData callback.
            // The order of subscription across different events has no effect on when each event
            // fires.
            acReport.InitDetailList += action.doInitReportDetailList;
            acReport.GetMasterData += action.doGetReportMasterData;
            serialReport.GetMasterData += action.doGetSerialReportMasterData;
            serialReport.InitDetailList += action.doInitSerialReportDetailList;
            // LoadDraft and LoadAuditBill are wired to separate handlers.
            LoadDraft.Click += action.doLoadDraft;
            LoadAuditBill.Click += action.doLoadAuditBill;
            // VaildataDraft and VaildataSave share doVaildata, so the handler can tell the two
            // buttons apart only by the sender.
            VaildataDraft.Click += action.doVaildata;
            VaildataSave.Click += action.doVaildata;
        }
    }
}
