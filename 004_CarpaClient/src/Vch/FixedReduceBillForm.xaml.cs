/*
 * Wires a fixed-asset reduce bill form. InitializeAction looks up many named controls: header
 * selectors and editors, hidden fields, a bill-assistant popup menu, the detail grid with five
 * number columns and a dynamic column, and the query and audit buttons. It then subscribes their
 * events to FixedReduceBillAction, which holds every handler. Form-level Change and Closing,
 * header edits, grid edits and row moves, column totals, menu items, a hotkey, the report's
 * master-data request, and the audit, draft and validation buttons all route into that one action.
 * All lookups come first and all subscriptions follow, so every control is set before it is used.
 */
namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;

    public class FixedReduceBillForm : Form
    {
        /// <summary>
        /// Hidden fields carry bill values without a visible editor, and none of them has a handler
        /// here.
        /// </summary>
        internal Label lblTitle;
        internal HiddenField BillType;
        internal HiddenField BillTypeEdit;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        /// <summary>
        /// These text labels are display-only in this class and get no handlers.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        /// <summary>
        /// The menu items fetched after BillAssistant and pmDropDown each get a Click handler, but
        /// the button and popup themselves get none.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem ShowBalance;
        internal MenuItem ShowHeadDetail;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit AssetBusinessTypeSelect;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        /// <summary>
        /// Currency changes go to CurrencyChange. ExchangeRate, Denominated, AlertDay and
        /// Atypeid1CanSelect are fetched but not wired here.
        /// </summary>
        internal DropDownEdit Currency;
        internal TextEdit ExchangeRate;
        internal DateLimitEdit AlertDay;
        /// <summary>
        /// NCompleteTotal has its own handler, doNCompleteTotalChange, unlike TotalInmoney, which
        /// shares doDataChange.
        /// </summary>
        internal NumberEdit NCompleteTotal;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal XWSelectorEdit Atypeid1CanSelect;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// The detail grid; its columns are not fields and are fetched as locals further down.
        /// </summary>
        internal XWGrid Grid;
        internal XWSelectorEdit Atype;
        internal NumberEdit TotalInmoney;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        internal XWPrintButton btnPrint;
        internal Button auditBillProcess;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        /// <summary>
        /// btnClose is a CloseButton with no handler subscribed here.
        /// </summary>
        internal CloseButton btnClose;

        /// <summary>
        /// The constructor is empty; all control lookup and event wiring happen in
        /// InitializeAction.
        /// </summary>
        public FixedReduceBillForm()
        {
        }

        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Label>("lblTitle");
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.BillTypeEdit = this.GetControl<HiddenField>("BillTypeEdit");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
            this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            this.Checke = this.GetControl<TextLabel>("Checke");
            this.UpdateE = this.GetControl<TextLabel>("UpdateE");
            this.Checker = this.GetControl<TextLabel>("Checker");
            this.Tallyer = this.GetControl<TextLabel>("Tallyer");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            this.ShowBalance = this.GetControl<MenuItem>("ShowBalance");
            this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<MenuItem>("modifyBill");
            this.RedWord = this.GetControl<MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.AssetBusinessTypeSelect = this.GetControl<XWSelectorEdit>("AssetBusinessTypeSelect");
            this.Btype = this.GetControl<XWSelectorEdit>("Btype");
            this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<TextEdit>("ExchangeRate");
            this.AlertDay = this.GetControl<DateLimitEdit>("AlertDay");
            this.NCompleteTotal = this.GetControl<NumberEdit>("NCompleteTotal");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.Atypeid1CanSelect = this.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
            this.pnlList = this.GetControl<VPanel>("pnlList");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            // The hotkey is kept in a local because only its Execute event is used, and that event
            // goes to doCtrlG.
            Hotkey hotkey = this.GetControl<Hotkey>("__hotkey1");
            this.Grid = this.GetControl<XWGrid>("Grid");
            // Five number columns and one dynamic column are fetched by name. Each number column
            // gets its own Change handler (NtotalChange, TotalChange, doTaxChange,
            // NtaxtotalChange, TaxtotalChange), so an edit in one column reaches only its matching
            // handler.
            XWNumberColumn ntotalColumn = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn totalColumn = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn taxColumn = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWNumberColumn ntaxtotalColumn = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            XWNumberColumn taxtotalColumn = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            XWDynamicColumn dynamicColumn = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.Atype = this.GetControl<XWSelectorEdit>("Atype");
            this.TotalInmoney = this.GetControl<NumberEdit>("TotalInmoney");
            this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Button>("QueryPtype");
            this.auditBill = this.GetControl<Button>("auditBill");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            // The report action is a local; its GetMasterData event is served by
            // doGetReportMasterData.
            ReportAction reportAction = this.GetControl<ReportAction>("__reportAction1");
            this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
            this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
            this.btnClose = this.GetControl<CloseButton>("btnClose");

            // The cast throws InvalidCastException if Action is not a FixedReduceBillAction, and
            // it does so before any handler is attached.
            FixedReduceBillAction action = (FixedReduceBillAction)this.Action;
            // doFormChange and doFormClose are the only handlers attached to the form itself
            // rather than to a control.
            this.Change += action.doFormChange;
            this.Closing += action.doFormClose;
            this.ShowBalance.Click += action.doShowBalance;
            this.ShowHeadDetail.Click += action.doShowHeadDetail;
            this.modifyBill.Click += action.doModiBill;
            this.RedWord.Click += action.doRedWord;
            this.btnBillLog.Click += action.dobtnBillLog;
            this.btnUpFile.Click += action.DoUpFile;
            this.btnPrintRecord.Click += action.dobtnPrintRecord;
            this.btnAddPrintCount.Click += action.doAddPrintCount;
            this.btnBillCustom.Click += action.doBillCustom;
            this.btnSendMessage.Click += action.doSendMessage;
            // doDataChange is shared by BillDate, BillCode, Department, Atype and TotalInmoney, so
            // changing it affects all five.
            this.BillDate.Change += action.doDataChange;
            this.BillCode.Change += action.doDataChange;
            // Subsite, AssetBusinessTypeSelect, Btype and Employee each get their own change
            // handler.
            this.Subsite.Change += action.doStypeChange;
            this.AssetBusinessTypeSelect.Change += action.doBusinessTypeChange;
            this.Btype.Change += action.doBtypeChange;
            this.Employee.Change += action.doEtypeChange;
            this.Currency.Change += action.CurrencyChange;
            this.NCompleteTotal.Change += action.doNCompleteTotalChange;
            this.Department.Change += action.doDataChange;
            // Explain and Comment each pair a Change handler with an EnterPress handler, so
            // editing and pressing Enter are handled separately.
            this.Explain.Change += action.doExpDataChange;
            this.Explain.EnterPress += action.doExpEnterPress;
            this.Comment.Change += action.doComDataChange;
            this.Comment.EnterPress += action.doComEnterPress;
            hotkey.Execute += action.doCtrlG;
            // Grid edits, new records and the selection's before-change event each go to their own
            // handler.
            this.Grid.Change += action.doGridDataChange;
            this.Grid.NewRecord += action.doNewRecord;
            this.Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            ntotalColumn.Change += action.NtotalChange;
            totalColumn.Change += action.TotalChange;
            taxColumn.Change += action.doTaxChange;
            ntaxtotalColumn.Change += action.NtaxtotalChange;
            taxtotalColumn.Change += action.TaxtotalChange;
            // The dynamic column gets no Change handler; only its BeforeNotifyConfig event is
            // subscribed.
            dynamicColumn.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
            this.Atype.Change += action.doDataChange;
            this.TotalInmoney.Change += action.doDataChange;
            // The multi-item query runs both on Enter in QueryFilter and on a QueryPtype click,
            // through the same doMultQueryPtype.
            this.QueryFilter.EnterPress += action.doMultQueryPtype;
            this.QueryPtype.Click += action.doMultQueryPtype;
            // auditBill and auditBillProcess go to DoChechBill and DoChechBillProcess, while
            // LoadAuditBill and LoadDraft have their own handlers.
            this.auditBill.Click += action.DoChechBill;
            reportAction.GetMasterData += action.doGetReportMasterData;
            this.auditBillProcess.Click += action.DoChechBillProcess;
            this.LoadAuditBill.Click += action.doLoadAuditBill;
            this.LoadDraft.Click += action.doLoadDraft;
            this.VaildataDraft.Click += action.doVaildata;
            this.VaildataSave.Click += action.doVaildata;
            this.btnQueryAtype.Click += action.doQueryAuditAtype;
        }
    }
}
