/*
 * Binds the form's many named controls to fields and hands every event to a single
 * LendBackBillAction. InitializeAction first resolves all controls by name, including grid
 * columns, hotkeys and a second report action that are kept only in locals, then casts Action once
 * and subscribes handlers grouped by source: form events, assistant menu items, header editors,
 * hotkeys, grid and column events, the ptype query, audit buttons, report data and the load and
 * validation buttons. Several sources share one handler, such as doDataChange or doVaildata, so
 * such a handler cannot assume which control raised it. The hidden fields and labels are assigned
 * but get no handlers here.
 */
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

using System.Windows;
using CarpaClient.Controls; 


namespace CarpaClient.Vch
{
    /// <summary>
    /// 借出还回单窗口
    /// </summary>
    public partial class LendBackBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// None of these hidden fields has an event subscribed in this class; anything that reads
        /// or writes them does so through these internal references after InitializeAction has run.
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
        /// <summary>
        /// The assistant menu button and its popup get no handlers themselves; each MenuItem below
        /// has its own Click handler.
        /// </summary>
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
        /// <summary>
        /// Header editors: BillDate, BillCode and Department share doDataChange, while Subsite,
        /// Btype, Employee, Stock, Currency, Explain and Comment each have dedicated handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        /// <summary>
        /// Currency's Change goes to CurrencyChange; ExchangeRate gets no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// Grid is an FXGrid from CarpaClient.Controls rather than a Galbenia control, so its
        /// events resolve against that type.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// No event of SerialPanel or SerialPanelRun is subscribed here; they are only assigned.
        /// </summary>
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        /// <summary>
        /// btnPrint and acReport are kept as fields, while the second ReportAction,
        /// __reportAction1, lives only in a local and is reachable afterward just through its two
        /// subscriptions.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        internal Galbenia.Windows.Controls.Button LoadLendBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// Order matters: every GetControl call comes before the cast and the subscriptions,
        /// because each += dereferences the control it targets and a null there would throw
        /// NullReferenceException.
        /// </summary>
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
            UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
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
            Stock = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            Currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            ExchangeRate = GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // Hotkeys, grid columns and __reportAction1 are held only in locals, so once this
            // method returns the form keeps no reference through which to unsubscribe their
            // handlers.
            Galbenia.Windows.Controls.Hotkey hotkeyCtrlShiftF2 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey hotkeyCtrlG = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // These lookup strings contain non-ASCII characters and must be kept exactly as
            // written, or the lookup will not find the same column.
            Galbenia.Windows.Controls.XWSelectorColumn serialColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeColumn1 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeColumn2 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWNumberColumn qtyColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn unitRateColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn nQtyColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            // The dynamic column subscribes only BeforeNotifyConfig, to
            // SaleBillAction_BeforeNotifyConfig on this action.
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
            Galbenia.Windows.Controls.ReportAction serialReportAction = GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            SerialPrintNum = GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            LoadLendBill = GetControl<Galbenia.Windows.Controls.Button>("LoadLendBill");
            LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // A single cast: if Action is not a LendBackBillAction, InvalidCastException is thrown
            // here and no handler below is attached.
            LendBackBillAction action = (LendBackBillAction)Action;
            // The form's own Change and Closing go to handlers separate from the per-control
            // Change events below.
            Change += action.doFormChange;
            Closing += action.doFormClose;
            // Each assistant menu item has its own handler; none of these is shared.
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
            // doDataChange receives Change from BillDate, BillCode, Department and the whole Grid,
            // so it has to rely on its sender argument or form state if it needs to know the
            // source.
            BillDate.Change += action.doDataChange;
            BillCode.Change += action.doDataChange;
            Subsite.Change += action.doStypeChange;
            Btype.Change += action.doBtypeChange;
            Employee.Change += action.doEtypeChange;
            Department.Change += action.doDataChange;
            Stock.Change += action.doKtypeChange;
            Currency.Change += action.CurrencyChange;
            // Explain and Comment each subscribe two events, Change and EnterPress, to four
            // distinct handlers.
            Explain.Change += action.doExpDataChange;
            Explain.EnterPress += action.doExpEnterPress;
            Comment.Change += action.doComDataChange;
            Comment.EnterPress += action.doComEnterPress;
            // Both hotkeys are wired through Execute on the locals resolved from __hotkey1 and
            // __hotkey2.
            hotkeyCtrlShiftF2.Execute += action.doCtrlShiftF2;
            hotkeyCtrlG.Execute += action.doCtrlG;
            // Grid events cover new rows, cell editing, row double-click, selection before and
            // after it changes, and content change; only Change is shared, with doDataChange.
            Grid.NewRecord += action.doNewRecord;
            Grid.CellBeginEdit += action.doGridCellBeginEdit;
            Grid.RowDoubleClick += action.doDisplayRowSerial;
            Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            Grid.Change += action.doDataChange;
            Grid.SelectionChanged += action.doLoadSerial;
            // The serial column supplies its displayed text through doGetSNDisplayText, and its
            // shortcut key and double-click both call doViewOutSerial.
            serialColumn.GetDisplayText += action.doGetSNDisplayText;
            serialColumn.ShortcutPress += action.doViewOutSerial;
            serialColumn.DoubleClick += action.doViewOutSerial;
            // The two ptype columns go to different methods, DoPtypeChange and doPtypeChange; C#
            // is case-sensitive, so these are distinct members and renaming one to match the other
            // would change which logic runs.
            ptypeColumn1.Change += action.DoPtypeChange;
            ptypeColumn2.Change += action.doPtypeChange;
            // Each of the three number columns has its own Change handler.
            qtyColumn.Change += action.doQtyChange;
            unitRateColumn.Change += action.doUnitRateChange;
            nQtyColumn.Change += action.doNQtyChange;
            dynamicColumn.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
            // Pressing Enter in QueryFilter and clicking QueryPtype run the same doMultQueryPtype,
            // so both paths start the same query.
            QueryFilter.EnterPress += action.doMultQueryPtype;
            QueryPtype.Click += action.doMultQueryPtype;
            // The two audit buttons use separate handlers, DoChechBill and DoChechBillProcess.
            auditBill.Click += action.DoChechBill;
            auditBillProcess.Click += action.DoChechBillProcess;
            // Each ReportAction gets its own GetMasterData and InitDetailList pair, so the two
            // reports share no data-building handler here.
            acReport.InitDetailList += action.doInitReportDetailList;
            acReport.GetMasterData += action.doGetReportMasterData;
            serialReportAction.GetMasterData += action.doGetSerialReportMasterData;
            serialReportAction.InitDetailList += action.doInitSerialReportDetailList;
            // The three load buttons each have their own handler.
            LoadLendBill.Click += action.doOldLendBill;
            LoadDraft.Click += action.doLoadDraft;
            LoadAuditBill.Click += action.doLoadAuditBill;
            // Both validation buttons share doVaildata, so any difference between the draft and
            // save checks has to come from the sender or state inside that handler.
            VaildataDraft.Click += action.doVaildata;
            VaildataSave.Click += action.doVaildata;
        }

        /// <summary>
        /// Does no setup itself; the fields stay null until InitializeAction runs.
        /// </summary>
        public LendBackBillForm()
        {
        }
    }
}
