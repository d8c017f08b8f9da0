/*
 * Connects a bill-entry form's named layout controls to typed fields, then routes their events to
 * handler methods on a FixedSaleBillAction. InitializeAction first looks up every control by its
 * string key with GetControl, and only then casts the form's Action and subscribes handlers,
 * because each subscription dereferences a field assigned in the first phase. The form keeps no
 * state of its own beyond these control references, and all reaction to user input lives in the
 * action object. Many editors share one generic change handler, while a few get dedicated
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Controls;
using CarpaClient.Report;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The fields below are null until InitializeAction assigns them, and the empty constructor
    /// does not assign them, so nothing should touch them before that method has run.
    /// </summary>
    public class FixedSaleBillForm : Form
    {
        /// <summary>
        /// Being internal, these fields are reachable from other types in the same assembly, not
        /// just from this form.
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblTitle;
        /// <summary>
        /// None of these hidden fields get an event handler in this class; they are only looked up
        /// by name.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField isini;
        /// <summary>
        /// These labels are looked up but never subscribed to here.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        /// <summary>
        /// BillAssistant and pmDropDown get no handlers of their own; only the menu items declared
        /// after them get Click handlers.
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
        /// <summary>
        /// The panels are fetched for reference only and are not wired to any event in this class.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        /// <summary>
        /// Most of the header editors from here on report edits through doDataChange, but the site,
        /// customer, employee, currency, rate, completed-total, explanation, comment and charge-off
        /// editors each get their own handler.
        /// </summary>
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        internal DateLimitEdit AlertDay;
        internal NumberEdit CompleteTotal;
        internal NumberEdit NCompleteTotal;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal XWSelectorEdit Atypeid1CanSelect;
        internal NumberEdit ChargeOffTotal;
        internal NumberEdit NChargeOffTotal;
        internal VPanel pnlList;
        internal VPanel customPanel;
        internal FXGrid Grid;
        internal XWSelectorEdit Atype;
        internal NumberEdit TotalInmoney;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal Galbenia.Windows.Controls.Button Import;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        internal CloseButton btnClose;

        /// <summary>
        /// The debugger steps over this method instead of into it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each string key must match the control's name in the form's layout exactly, because
            // the lookup is by name and the field type given as the type argument must fit the
            // control found.
            lblTitle = GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            BillType = GetControl<HiddenField>("BillType");
            BillNumberId = GetControl<HiddenField>("BillNumberId");
            CheckIndex = GetControl<HiddenField>("CheckIndex");
            hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
            PrintOrder = GetControl<HiddenField>("PrintOrder");
            PrintDraft = GetControl<HiddenField>("PrintDraft");
            UserConfig = GetControl<HiddenField>("UserConfig");
            isini = GetControl<HiddenField>("isini");
            Checke = GetControl<TextLabel>("Checke");
            UpdateE = GetControl<TextLabel>("UpdateE");
            Checker = GetControl<TextLabel>("Checker");
            Tallyer = GetControl<TextLabel>("Tallyer");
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
            FlowPanel = GetControl<FlowPanel>("FlowPanel");
            BillDate = GetControl<DateEdit>("BillDate");
            BillCode = GetControl<TextEdit>("BillCode");
            Subsite = GetControl<XWSelectorEdit>("Subsite");
            Btype = GetControl<XWSelectorEdit>("Btype");
            Denominated = GetControl<XWSelectorEdit>("Denominated");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Currency = GetControl<DropDownEdit>("Currency");
            ExchangeRate = GetControl<NumberEdit>("ExchangeRate");
            AlertDay = GetControl<DateLimitEdit>("AlertDay");
            CompleteTotal = GetControl<NumberEdit>("CompleteTotal");
            NCompleteTotal = GetControl<NumberEdit>("NCompleteTotal");
            Department = GetControl<XWSelectorEdit>("Department");
            Explain = GetControl<XWSelectorEdit>("Explain");
            Comment = GetControl<XWSelectorEdit>("Comment");
            Atypeid1CanSelect = GetControl<XWSelectorEdit>("Atypeid1CanSelect");
            ChargeOffTotal = GetControl<NumberEdit>("ChargeOffTotal");
            NChargeOffTotal = GetControl<NumberEdit>("NChargeOffTotal");
            pnlList = GetControl<VPanel>("pnlList");
            customPanel = GetControl<VPanel>("customPanel");
            Grid = GetControl<FXGrid>("Grid");
            // The two grid number columns and the dynamic column are kept in locals rather than
            // fields because they are needed here only to attach handlers; the key strings are
            // used exactly as they stand.
            XWNumberColumn ntotalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn totalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWDynamicColumn dynamicColumn = GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            Atype = GetControl<XWSelectorEdit>("Atype");
            TotalInmoney = GetControl<NumberEdit>("TotalInmoney");
            UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<TextEdit>("QueryFilter");
            QueryPtype = GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            acReport = GetControl<ReportAction>("acReport");
            auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            Import = GetControl<Galbenia.Windows.Controls.Button>("Import");
            LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            btnQueryAtype = GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            btnClose = GetControl<CloseButton>("btnClose");

            // The cast throws InvalidCastException if Action is some other type, and a null Action
            // makes the first subscription below throw NullReferenceException. All subscriptions
            // use +=, so running this method twice would attach every handler twice and each event
            // would then fire its handler twice.
            FixedSaleBillAction action = (FixedSaleBillAction)Action;
            // Form-level events come first; Closing passes CancelEventArgs, so doFormClose can set
            // Cancel to keep the form open.
            Change += new EventHandler(action.doFormChange);
            Closing += new EventHandler<CancelEventArgs>(action.doFormClose);
            // Each drop-down menu item gets exactly one Click handler, and no two items share one.
            ShowBalance.Click += new EventHandler(action.doShowBalance);
            ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            modifyBill.Click += new EventHandler(action.doModiBill);
            RedWord.Click += new EventHandler(action.doRedWord);
            btnBillLog.Click += new EventHandler(action.dobtnBillLog);
            btnUpFile.Click += new EventHandler(action.DoUpFile);
            btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            btnBillCustom.Click += new EventHandler(action.doBillCustom);
            // After the menu items, editor Change events are attached through EditBase casts, and
            // Enter-key events through TextEditBase casts.
            btnSendMessage.Click += new EventHandler(action.doSendMessage);
            ((EditBase)BillDate).Change += new EventHandler(action.doDataChange);
            ((EditBase)BillCode).Change += new EventHandler(action.doDataChange);
            ((EditBase)Subsite).Change += new EventHandler(action.doStypeChange);
            ((EditBase)Btype).Change += new EventHandler(action.doBtypeChange);
            ((EditBase)Employee).Change += new EventHandler(action.doEtypeChange);
            ((EditBase)Currency).Change += new EventHandler(action.CurrencyChange);
            ((EditBase)ExchangeRate).Change += new EventHandler(action.RateChange);
            ((EditBase)AlertDay).Change += new EventHandler(action.doDataChange);
            ((EditBase)NCompleteTotal).Change += new EventHandler(action.doNCompleteTotalChange);
            ((EditBase)Department).Change += new EventHandler(action.doDataChange);
            ((EditBase)Explain).Change += new EventHandler(action.doExpDataChange);
            ((TextEditBase)Explain).EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            ((EditBase)Comment).Change += new EventHandler(action.doComDataChange);
            ((TextEditBase)Comment).EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            ((EditBase)NChargeOffTotal).Change += new EventHandler(action.ChangeChargeOffTotal);
            ((Galbenia.Windows.Controls.DataGrid)Grid).NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            ((Galbenia.Windows.Controls.DataGrid)Grid).CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            ((Galbenia.Windows.Controls.DataGrid)Grid).SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            ((Galbenia.Windows.Controls.DataGrid)Grid).Change += new EventHandler(action.doDataChange);
            ((Column)ntotalColumn).Change += new EventHandler<ColumnChangeEventArgs>(action.NtotalSPChange);
            ((Column)totalColumn).Change += new EventHandler<ColumnChangeEventArgs>(action.TotalSPChange);
            // This is the only column event of this delegate type; it runs before the dynamic
            // column's configuration notice goes out.
            dynamicColumn.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            ((EditBase)Atype).Change += new EventHandler(action.doDataChange);
            ((EditBase)TotalInmoney).Change += new EventHandler(action.doDataChange);
            ((TextEditBase)QueryFilter).EnterPress += new EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)QueryPtype).Click += new EventHandler(action.doMultQueryPtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)auditBill).Click += new EventHandler(action.DoChechBill);
            // The report action calls back into doGetReportMasterData to obtain its master data
            // rather than reading the form itself. The buttons after it each get one Click
            // handler, but VaildataDraft and VaildataSave share doVaildata, so the sender argument
            // is the only thing that tells that handler which button was pressed.
            acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)auditBillProcess).Click += new EventHandler(action.DoChechBillProcess);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)Import).Click += new EventHandler(action.ImportData);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)LoadAuditBill).Click += new EventHandler(action.doLoadAuditBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)LoadDraft).Click += new EventHandler(action.doLoadDraft);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)VaildataDraft).Click += new EventHandler(action.doVaildata);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)VaildataSave).Click += new EventHandler(action.doVaildata);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)btnQueryAtype).Click += new EventHandler(action.doQueryAuditAtype);
        }

        /// <summary>
        /// Leaves the control fields null; they are filled later, when InitializeAction runs.
        /// </summary>
        public FixedSaleBillForm()
        {
        }
    }
}
