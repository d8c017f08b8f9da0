/*
 * Binds an entry form to GatherBillAction; the form has a header of editors and labels, a detail
 * grid, a drop-down of menu items and many command buttons. InitializeAction works in two phases.
 * First every control is resolved by name into a field, except the hotkey and five grid columns,
 * which stay locals. Then Action is cast and form, control, grid and column events are routed to
 * the action's handlers. The class adds no logic of its own. Several handlers are shared between
 * controls, so whatever a shared handler does applies to each of its sources.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System;
using Galbenia.Windows;
using CarpaClient.Controls;
using CarpaClient.Utils;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Vch
{
    public class GatherBillForm : Form
    {
        internal Label lblTitle;
        /// <summary>
        /// None of the hidden fields gets a handler in this method; they are only resolved so other
        /// code can reach them.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField BaLanceDetails;
        internal HiddenField IfBalance;
        internal HiddenField smsaraptotal;
        internal TextLabel BtypeArAp;
        internal TextLabel Checke;
        internal TextLabel Checker;
        internal TextLabel UpdateE;
        internal TextLabel Tallyer;
        internal CheckBox IsByLanvatoType;
        /// <summary>
        /// BillAssistant and pmDropDown are fetched without handlers, while each MenuItem field
        /// below gets its own Click subscription.
        /// </summary>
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
        /// <summary>
        /// The detail grid takes five grid-level subscriptions, and five of its columns are fetched
        /// separately so column-level events can be attached.
        /// </summary>
        internal FXGrid Grid;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal NumberEdit Preference;
        internal Button btnBalance;
        internal Button btnBalanceProcess;
        internal Button auditBill;
        /// <summary>
        /// btnPrint and btnClose are resolved but get no handlers here; acReport's only hook is its
        /// GetMasterData event.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal Button auditBillProcess;
        internal Button LoadOrder;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            lblTitle = GetControl<Label>("lblTitle");
            BillType = GetControl<HiddenField>("BillType");
            BillNumberId = GetControl<HiddenField>("BillNumberId");
            CheckIndex = GetControl<HiddenField>("CheckIndex");
            hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
            PrintOrder = GetControl<HiddenField>("PrintOrder");
            PrintDraft = GetControl<HiddenField>("PrintDraft");
            this.UserConfig = GetControl<HiddenField>("UserConfig");
            BaLanceDetails = GetControl<HiddenField>("BaLanceDetails");
            IfBalance = GetControl<HiddenField>("IfBalance");
            smsaraptotal = GetControl<HiddenField>("smsaraptotal");
            BtypeArAp = GetControl<TextLabel>("BtypeArAp");
            Checke = GetControl<TextLabel>("Checke");
            Checker = GetControl<TextLabel>("Checker");
            UpdateE = GetControl<TextLabel>("UpdateE");
            Tallyer = GetControl<TextLabel>("Tallyer");
            IsByLanvatoType = GetControl<CheckBox>("IsByLanvatoType");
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
            // The hotkey stays local because it is needed only to wire its Execute event to
            // doGetBtypeArAp.
            Hotkey hotkey = GetControl<Hotkey>("__hotkey1");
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
            // The column controls are locals: each is used once further down to attach a
            // column-level event, and they are not kept as fields.
            XWSelectorColumn selectorColumn = GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWNumberColumn ntotalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn totalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn preferenceMoneyColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWDynamicColumn dynamicColumn = GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<TextEdit>("QueryFilter");
            QueryPtype = GetControl<Button>("QueryPtype");
            Preference = GetControl<NumberEdit>("Preference");
            btnBalance = GetControl<Button>("btnBalance");
            btnBalanceProcess = GetControl<Button>("btnBalanceProcess");
            auditBill = GetControl<Button>("auditBill");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            acReport = GetControl<ReportAction>("acReport");
            auditBillProcess = GetControl<Button>("auditBillProcess");
            LoadOrder = GetControl<Button>("LoadOrder");
            LoadAuditBill = GetControl<Button>("LoadAuditBill");
            LoadDraft = GetControl<Button>("LoadDraft");
            VaildataDraft = GetControl<Button>("VaildataDraft");
            VaildataSave = GetControl<Button>("VaildataSave");
            btnQueryAtype = GetControl<Button>("btnQueryAtype");
            btnClose = GetControl<CloseButton>("btnClose");

            // The cast must succeed before any subscription. If the form is paired with another
            // action type, it throws InvalidCastException here, leaving every control fetched but
            // no event wired.
            GatherBillAction action = (GatherBillAction)Action;
            // Form-level events come first: Change, Closing and Loaded all go to the action. This
            // lets it see edits anywhere on the form, react as the form closes and run its
            // start-up handler on load.
            Change += action.doFormChange;
            Closing += action.doFormClose;
            Loaded += action.doFormLoaded;
            IsByLanvatoType.Click += action.doLanvatoColChange;
            // Each menu item has a distinct handler, so adding a menu entry needs a matching
            // field, lookup and subscription.
            ShowHeadDetail.Click += action.doShowHeadDetail;
            modifyBill.Click += action.doModiBill;
            RedWord.Click += action.doRedWord;
            btnBillLog.Click += action.dobtnBillLog;
            btnUpFile.Click += action.DoUpFile;
            btnPrintRecord.Click += action.dobtnPrintRecord;
            btnAddPrintCount.Click += action.doAddPrintCount;
            btnBillCustom.Click += action.doBillCustom;
            btnSendMessage.Click += action.doSendMessage;
            hotkey.Execute += action.doGetBtypeArAp;
            // doDataChange is shared by BillDate, BillCode, Department and Preference, so a change
            // in any of these four takes the same path.
            BillDate.Change += action.doDataChange;
            BillCode.Change += action.doDataChange;
            // Subsite and Employee share doStypeSelectorSelected but keep separate Change
            // handlers. Likewise Btype and Denominated share doBtypeSelectorSelected, though
            // Denominated has no Change handler.
            Subsite.Change += action.doStypeChange;
            Subsite.SelectorSelected += action.doStypeSelectorSelected;
            Btype.Change += action.doBtypeChange;
            Btype.SelectorSelected += action.doBtypeSelectorSelected;
            Denominated.SelectorSelected += action.doBtypeSelectorSelected;
            Employee.Change += action.doEtypeChange;
            Employee.SelectorSelected += action.doStypeSelectorSelected;
            Department.Change += action.doDataChange;
            // Currency and ExchangeRate have separate handlers, so a currency switch and a rate
            // edit are handled apart.
            Currency.Change += action.CurrencyChange;
            ExchangeRate.Change += action.RateChange;
            // Explain and Comment each pair a Change handler with an EnterPress handler, giving
            // editing and pressing Enter different paths.
            Explain.Change += action.doExpDataChange;
            Explain.EnterPress += action.doExpEnterPress;
            Comment.Change += action.doComDataChange;
            Comment.EnterPress += action.doComEnterPress;
            // Grid-level events reach the action for five cases: a new record, the start of a cell
            // edit, the moment before the selection moves, any grid change and a row deletion.
            Grid.NewRecord += action.doNewRecord;
            Grid.CellBeginEdit += action.doGridCellBeginEdit;
            Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            Grid.Change += action.doGridDataChange;
            Grid.RowDeleted += action.RowDeleted;
            // Column-level handlers attach to the locals fetched above: the selector column's
            // button, the Change event of three number columns, and the dynamic column's
            // BeforeNotifyConfig.
            selectorColumn.ButtonClick += action.dogetifMults;
            ntotalColumn.Change += action.NtotalSPChange;
            totalColumn.Change += action.TotalSPChange;
            preferenceMoneyColumn.Change += action.PreferenceMoneyChange;
            dynamicColumn.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
            // Pressing Enter in QueryFilter and clicking QueryPtype both call doMultQueryPtype, so
            // they are two triggers for the same handler.
            QueryFilter.EnterPress += action.doMultQueryPtype;
            QueryPtype.Click += action.doMultQueryPtype;
            Preference.Change += action.doDataChange;
            btnBalance.Click += action.doBalance;
            btnBalanceProcess.Click += action.doShowBalance;
            auditBill.Click += action.DoChechBill;
            acReport.GetMasterData += action.doGetReportMasterData;
            auditBillProcess.Click += action.DoChechBillProcess;
            LoadOrder.Click += action.LoadOrder;
            LoadAuditBill.Click += action.doLoadAuditBill;
            LoadDraft.Click += action.doLoadDraft;
            // VaildataDraft and VaildataSave share doVaildata, so any difference between the two
            // buttons has to come from the sender inside the handler.
            VaildataDraft.Click += action.doVaildata;
            VaildataSave.Click += action.doVaildata;
            // This is the last subscription; lblTitle, btnPrint, btnClose and the other fields
            // without a line above get no handlers from this method.
            btnQueryAtype.Click += action.doQueryAuditAtype;
        }

        public GatherBillForm()
        {
        }
    }
}
