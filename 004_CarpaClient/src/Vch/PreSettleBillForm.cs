/*
 * Binds a bill-entry form's named layout controls to typed fields and routes their events to a
 * PreSettleBillAction. InitializeAction first looks up each control by its string name with
 * GetControl. It then casts the form's Action to PreSettleBillAction and subscribes its methods to
 * form lifecycle events, menu clicks, editor changes, grid events and button clicks. The lookups
 * have to run before the subscriptions, because every += dereferences a field they set. The
 * behaviour behind each event lives in the action; this class holds only references and wiring.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using System.ComponentModel.Design;
using CarpaClient.Utils;

using System.Windows.Controls.Primitives;
using CarpaClient.Controls;
using CarpaClient.Service;
using System.IO.IsolatedStorage;
using Label = Galbenia.Windows.Controls.Label;
using Button = Galbenia.Windows.Controls.Button;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
 
namespace CarpaClient.Vch
{
    /// <summary>
    /// Derives from Form, which supplies GetControl, Action and the Change, Closing, Loading and
    /// Loaded events used below.
    /// </summary>
    public class PreSettleBillForm : Form
    {
        /// <summary>
        /// Within this class these fields are set only by InitializeAction, so each holds null
        /// until that method has run.
        /// </summary>
        internal Label lblTitle;
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField isini;
        internal TextLabel Checke;
        internal TextLabel Checker;
        internal TextLabel UpdateE;
        internal TextLabel Tallyer;
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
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
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        internal XWSelectorEdit Atypeid1CanSelect;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal TextLabel araptotal;
        internal TextLabel ysyftotal;
        internal VPanel pnlList;
        internal VPanel customPanel;
        internal FXGrid Grid;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        internal XWPrintButton btnPrint;
        internal ReportAction report;
        internal Button auditBillProcess;
        internal Button LoadOrder;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        internal CloseButton btnClose;
        internal Button Import;

        /// <summary>
        /// Does no setup: controls and handlers are bound in InitializeAction, so the fields are
        /// still null right after construction.
        /// </summary>
        public PreSettleBillForm()
        {
        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method by default; step into the
        /// PreSettleBillAction handlers to follow behaviour.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each string must match a control name in the form layout, and the generic argument
            // sets the type the control is returned as.
            lblTitle = GetControl<Label>("lblTitle");
            BillType = GetControl<HiddenField>("BillType");
            BillNumberId = GetControl<HiddenField>("BillNumberId");
            CheckIndex = GetControl<HiddenField>("CheckIndex");
            hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
            PrintOrder = GetControl<HiddenField>("PrintOrder");
            PrintDraft = GetControl<HiddenField>("PrintDraft");
            UserConfig = GetControl<HiddenField>("UserConfig");
            isini = GetControl<HiddenField>("isini");
            Checke = GetControl<TextLabel>("Checke");
            Checker = GetControl<TextLabel>("Checker");
            UpdateE = GetControl<TextLabel>("UpdateE");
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
            Currency = GetControl<DropDownEdit>("Currency");
            ExchangeRate = GetControl<NumberEdit>("ExchangeRate");
            Atypeid1CanSelect = GetControl<XWSelectorEdit>("Atypeid1CanSelect");
            Explain = GetControl<XWSelectorEdit>("Explain");
            Comment = GetControl<XWSelectorEdit>("Comment");
            araptotal = GetControl<TextLabel>("araptotal");
            ysyftotal = GetControl<TextLabel>("ysyftotal");
            pnlList = GetControl<VPanel>("pnlList");
            customPanel = GetControl<VPanel>("customPanel");
            Grid = GetControl<FXGrid>("Grid");
            // The two number columns of Grid are fetched by their generated names and kept only in
            // locals, since they are needed just to attach NtotalSPChange and TotalSPChange
            // further down. Renaming these columns in the layout means changing these strings too.
            XWNumberColumn ntotalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn totalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<TextEdit>("QueryFilter");
            QueryPtype = GetControl<Button>("QueryPtype");
            auditBill = GetControl<Button>("auditBill");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            report = GetControl<ReportAction>("report");
            auditBillProcess = GetControl<Button>("auditBillProcess");
            LoadOrder = GetControl<Button>("LoadOrder");
            LoadAuditBill = GetControl<Button>("LoadAuditBill");
            LoadDraft = GetControl<Button>("LoadDraft");
            VaildataDraft = GetControl<Button>("VaildataDraft");
            VaildataSave = GetControl<Button>("VaildataSave");
            btnQueryAtype = GetControl<Button>("btnQueryAtype");
            // btnClose, btnPrint, lblTitle, the hidden fields and several panels and labels are
            // resolved but receive no handler in this method.
            btnClose = GetControl<CloseButton>("btnClose");
            Import = GetControl<Button>("Import");

            // Action is cast directly, so an Action of any other type throws InvalidCastException
            // here before any handler is attached.
            PreSettleBillAction action = (PreSettleBillAction)Action;
            // Form-level change, closing, loading and loaded events all go to the action, as do
            // the menu item clicks that follow.
            Change += action.doFormChange;
            Closing += action.doFormClose;
            Loading += action.doLoading;
            Loaded += action.OnLoaded;
            ShowHeadDetail.Click += action.doShowHeadDetail;
            modifyBill.Click += action.doModiBill;
            RedWord.Click += action.doRedWord;
            btnBillLog.Click += action.dobtnBillLog;
            btnUpFile.Click += action.DoUpFile;
            btnPrintRecord.Click += action.dobtnPrintRecord;
            btnAddPrintCount.Click += action.doAddPrintCount;
            btnBillCustom.Click += action.doBillCustom;
            btnSendMessage.Click += action.doSendMessage;
            // BillDate, BillCode, Department and Grid all share doDataChange, so a change in any
            // of them takes the same path in the action. A control that needs different behaviour
            // needs its own handler.
            BillDate.Change += action.doDataChange;
            BillCode.Change += action.doDataChange;
            Subsite.Change += action.doStypeChange;
            Subsite.SelectorSelected += action.doStypeSelectorSelected;
            // Btype and Denominated share doBtypeSelectorSelected, but only Btype also gets
            // doBtypeChange, so a plain edit of Denominated raises no handler here.
            Btype.SelectorSelected += action.doBtypeSelectorSelected;
            Btype.Change += action.doBtypeChange;
            Denominated.SelectorSelected += action.doBtypeSelectorSelected;
            Employee.Change += action.doEtypeChange;
            Employee.SelectorSelected += action.doEmployeeSelectorSelected;
            Department.Change += action.doDataChange;
            Currency.Change += action.CurrencyChange;
            ExchangeRate.Change += action.RateChange;
            // Explain and Comment each pair a change handler with an EnterPress handler, so
            // editing the text and pressing Enter reach different methods.
            Explain.Change += action.doExpDataChange;
            Explain.EnterPress += action.doExpEnterPress;
            Comment.Change += action.doComDataChange;
            Comment.EnterPress += action.doComEnterPress;
            // New rows, begin-edit, the point before the selection moves, general changes and row
            // deletion each reach the action through a separate grid event.
            Grid.NewRecord += action.doNewRecord;
            Grid.CellBeginEdit += action.doGridCellBeginEdit;
            Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            Grid.Change += action.doDataChange;
            Grid.RowDeleted += action.RowDeleted;
            // These column-level handlers fire for edits in the two number columns, in addition to
            // the grid-wide doDataChange.
            ntotalColumn.Change += action.NtotalSPChange;
            totalColumn.Change += action.TotalSPChange;
            // Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype, so
            // the two triggers run the same query.
            QueryFilter.EnterPress += action.doMultQueryPtype;
            QueryPtype.Click += action.doMultQueryPtype;
            // auditBill and auditBillProcess go to two distinct handlers, DoChechBill and
            // DoChechBillProcess.
            auditBill.Click += action.DoChechBill;
            // The report obtains its master data and initial style through these two callbacks
            // into the action.
            report.GetMasterData += action.doGetReportMasterData;
            report.InitReportStyle += action.DoInitReportStyle;
            auditBillProcess.Click += action.DoChechBillProcess;
            LoadOrder.Click += action.LoadOrder;
            LoadAuditBill.Click += action.doLoadAuditBill;
            LoadDraft.Click += action.doLoadDraft;
            // VaildataDraft and VaildataSave both call doVaildata, so any difference between the
            // two buttons has to be decided inside that handler.
            VaildataDraft.Click += action.doVaildata;
            VaildataSave.Click += action.doVaildata;
            btnQueryAtype.Click += action.doQueryAuditAtype;
            Import.Click += action.ImportData;
        }
    }
}
