/*
 * Binds the form's controls, fetched by name through GetControl, to typed fields, then connects
 * their events to handler methods on the ExpenseAllocateBillAction instance held in base.Action.
 * All setup happens in InitializeAction; the constructor does nothing. The form holds no logic of
 * its own: it forwards each user action (menu clicks, header edits, grid edits, buttons) to the
 * action object. Several events share one handler, so the action receives the same call from
 * different controls. The fields stay unset until InitializeAction has run.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;

using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Linq.Expressions;
using CarpaClient.Utils;


namespace CarpaClient.Vch
{
    /// <summary>
    /// A form whose fields mirror named controls; every field is assigned in InitializeAction, and
    /// no member here reads their values.
    /// </summary>
    public class ExpenseAllocateBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The hidden fields and the four text labels below are assigned, but this class gives them
        /// no event handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        /// <summary>
        /// BillAssistant and pmDropDown are assigned without handlers, while each menu item after
        /// them gets its own Click handler.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        /// <summary>
        /// Header editors: BillDate, BillCode and Department share one change handler, and
        /// Employee, Subsite, Currency, ExchangeRate, Explain and Comment each have their own.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// The grid gets four handlers here, and two of its number columns and one dynamic column
        /// are wired through local variables in InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        /// <summary>
        /// Command buttons; VaildataDraft and VaildataSave are wired to the same handler.
        /// </summary>
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// Fetches each control by its name string, then casts base.Action and subscribes handlers;
        /// controls must be fetched before this, or the subscriptions would run on unset fields.
        /// Each run adds the handlers again, so a second call would make every event invoke its
        /// handler twice.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            CheckIndex = GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            hdnGridReadOnly = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            PrintOrder = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            PrintDraft = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            Checke = GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            UpdateE = GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            Tallyer = GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            BillAssistant = GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            pmDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            btnBillLog = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            FlowPanelParent = GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            FlowPanel = GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            BillDate = GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            BillCode = GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            Department = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            Currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            ExchangeRate = GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
            Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The grid columns are kept as locals because they are needed only to attach handlers;
            // their name strings must be passed exactly as written to match the controls.
            Galbenia.Windows.Controls.XWNumberColumn numberColumn1 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn numberColumn2 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWDynamicColumn dynamicColumn1 = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            UserCodeOrFullName = GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            QueryPtype = GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            acReport = GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            btnQueryAtype = GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // The cast throws if base.Action is not an ExpenseAllocateBillAction, and then no
            // handler below is attached.
            ExpenseAllocateBillAction action = (ExpenseAllocateBillAction)base.Action;
            // Form-level events: any change on the form and the form's closing are routed to the
            // action.
            Change += action.doFormChange;
            Closing += action.doFormClose;
            // Each menu item's Click goes to a separate action method, one handler per item.
            ShowHeadDetail.Click += action.doShowHeadDetail;
            modifyBill.Click += action.doModiBill;
            RedWord.Click += action.doRedWord;
            btnBillLog.Click += action.dobtnBillLog;
            btnUpFile.Click += action.DoUpFile;
            btnPrintRecord.Click += action.dobtnPrintRecord;
            btnAddPrintCount.Click += action.doAddPrintCount;
            btnBillCustom.Click += action.doBillCustom;
            btnSendMessage.Click += action.doSendMessage;
            // doDataChange is shared by BillDate, BillCode, Department and Grid.Change, so one
            // method reacts to edits in all four places.
            BillDate.Change += action.doDataChange;
            BillCode.Change += action.doDataChange;
            // Employee and Subsite use their own change handlers instead of the shared
            // doDataChange.
            Employee.Change += action.doEtypeChange;
            Subsite.Change += action.doStypeChange;
            Department.Change += action.doDataChange;
            // Currency and ExchangeRate have separate handlers, so a change to either field runs
            // different action code.
            Currency.Change += action.CurrencyChange;
            ExchangeRate.Change += action.RateChange;
            // Explain and Comment each react both to a value change and to the Enter key, through
            // four distinct handlers.
            Explain.Change += action.doExpDataChange;
            Explain.EnterPress += action.doExpEnterPress;
            Comment.Change += action.doComDataChange;
            Comment.EnterPress += action.doComEnterPress;
            // Grid events cover adding a row, starting a cell edit and the moment before the
            // selection changes.
            Grid.NewRecord += action.doNewRecord;
            Grid.CellBeginEdit += action.doGridCellBeginEdit;
            Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            Grid.Change += action.doDataChange;
            // Each number column has its own change handler, and the dynamic column reports
            // through BeforeNotifyConfig.
            numberColumn1.Change += action.NtotalSPChange;
            numberColumn2.Change += action.TotalSPChange;
            dynamicColumn1.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
            // Pressing Enter in QueryFilter and clicking QueryPtype call the same handler, so both
            // start the same query.
            QueryFilter.EnterPress += action.doMultQueryPtype;
            QueryPtype.Click += action.doMultQueryPtype;
            // The two audit buttons use different handlers: DoChechBill for auditBill and
            // DoChechBillProcess for auditBillProcess.
            auditBill.Click += action.DoChechBill;
            // acReport asks the action for its master data through GetMasterData; it has no click
            // handler here.
            acReport.GetMasterData += action.doGetReportMasterData;
            auditBillProcess.Click += action.DoChechBillProcess;
            // LoadAuditBill and LoadDraft each go to their own load handler.
            LoadAuditBill.Click += action.doLoadAuditBill;
            LoadDraft.Click += action.doLoadDraft;
            // Both validation buttons raise the same doVaildata call, so any difference between
            // draft and save must come from what that handler checks.
            VaildataDraft.Click += action.doVaildata;
            VaildataSave.Click += action.doVaildata;
            // btnQueryAtype is the last control wired; btnClose is fetched above but gets no
            // handler in this class.
            btnQueryAtype.Click += action.doQueryAuditAtype;
        }

        /// <summary>
        /// Empty constructor; control binding and event wiring are done only in the
        /// InitializeAction override.
        /// </summary>
        public ExpenseAllocateBillForm()
        {
        }
    }
}
