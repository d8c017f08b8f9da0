/*
 * Builds the code-behind of the expense bill form. Once the layout exists, InitializeAction looks
 * up each named control with GetControl and stores it in an internal field. It then routes form,
 * menu, editor, grid, column and button events to handler methods on the form's ExpenseBillAction.
 * The form holds no bill logic of its own, because every subscription here points at a method on
 * that action object. The lookups must finish before the wiring, since each subscription
 * dereferences a field filled in the first stage.
 */
using CarpaClient.Vch;
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using SelneFen.Utils;
using SelneFen.Controls;
using CarpaClient.Controls;


namespace SelneFen.Vch
{
	//å¼üè´¹ç¨‹æŠ¥é”€å•
    public class ExpenseBillForm : Form
    {
        /// <summary>
        /// Each field receives whatever control GetControl returns for the same name, and stays
        /// unassigned until InitializeAction runs.
        /// </summary>
        internal Label lblTitle;
        /// <summary>
        /// The hidden fields, BillType through LanvatoBalance, are only looked up in this class and
        /// get no event handler here.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField isini;
        internal HiddenField MultAtype;
        internal HiddenField lanvatoStr;
        internal HiddenField MultBrand;
        internal HiddenField LanvatoBalance;
        /// <summary>
        /// These four text labels are looked up but not subscribed to here.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        /// <summary>
        /// BillAssistant and pmDropDown get no handler of their own. The menu items declared next
        /// each get a Click handler instead.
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
        internal MenuItem btnImport;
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
        /// <summary>
        /// ExchangeRate and Currency are wired to separate handlers, RateChange and CurrencyChange.
        /// </summary>
        internal NumberEdit ExchangeRate;
        internal DateLimitEdit AlertDay;
        /// <summary>
        /// CompleteTotal and ChargeOffTotal get no change handler. Only their N-prefixed
        /// counterparts are subscribed.
        /// </summary>
        internal NumberEdit CompleteTotal;
        internal NumberEdit NCompleteTotal;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal XWSelectorEdit Atypeid1CanSelect;
        internal NumberEdit ChargeOffTotal;
        internal NumberEdit NChargeOffTotal;
        internal VPanel pnlList;
        internal VPanel customPanel;
        internal FXGrid Grid;
        internal Button MultAtypeSelect;
        internal XWSelectorEdit Atype;
        internal NumberEdit TotalInmoney;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button btnLanvatoBalance;
        internal Button auditBill;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal Button auditBillProcess;
        internal Button Import;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        /// <summary>
        /// btnClose is looked up but not wired. The form-level Closing event is subscribed
        /// separately.
        /// </summary>
        internal CloseButton btnClose;

        #region åˆå§‹åŒ

        /// <summary>
        /// Runs in two stages: GetControl fills every field by control name, and then the handlers
        /// are attached. Every handler is an instance method on the form's Action, so that Action
        /// must be an ExpenseBillAction for the second stage to bind anything.
        /// </summary>
        protected override void InitializeAction()
        {
            //ç»‘å®šäº‹ä»
            lblTitle = GetControl<Label>("lblTitle");
            BillType = GetControl<HiddenField>("BillType");
            BillNumberId = GetControl<HiddenField>("BillNumberId");
            CheckIndex = GetControl<HiddenField>("CheckIndex");
            hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
            PrintOrder = GetControl<HiddenField>("PrintOrder");
            PrintDraft = GetControl<HiddenField>("PrintDraft");
            UserConfig = GetControl<HiddenField>("UserConfig");
            isini = GetControl<HiddenField>("isini");
            MultAtype = GetControl<HiddenField>("MultAtype");
            lanvatoStr = GetControl<HiddenField>("lanvatoStr");
            MultBrand = GetControl<HiddenField>("MultBrand");
            LanvatoBalance = GetControl<HiddenField>("LanvatoBalance");
            Checke = GetControl<TextLabel>("Checke");
            UpdateE = GetControl<TextLabel>("UpdateE");
            Checker = GetControl<TextLabel>("Checker");
            Tallyer = GetControl<TextLabel>("Tallyer");
            BillAssistant = GetControl<XWMenuButton>("BillAssistant");
            pmDropDown = GetControl<PopupMenu>("pmDropDown");

            ShowBalance = GetControl<MenuItem>("ShowBalance");
            ShowHeadDetail = GetControl<MenuItem>("ShowHeadDetail");
            modifyBill = GetControl<MenuItem>("modifyBill");
            RedWord = GetControl<MenuItem>("RedWord");
            btnBillLog = GetControl<MenuItem>("btnBillLog");
            btnUpFile = GetControl<MenuItem>("btnUpFile");
            btnPrintRecord = GetControl<MenuItem>("btnPrintRecord");
            btnAddPrintCount = GetControl<MenuItem>("btnAddPrintCount");
            btnBillCustom = GetControl<MenuItem>("btnBillCustom");
            btnSendMessage = GetControl<MenuItem>("btnSendMessage");
            btnImport = GetControl<MenuItem>("btnImport");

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
            AlertDay = GetControl<DateLimitEdit>("AlertDay");
            CompleteTotal = GetControl<NumberEdit>("CompleteTotal");
            NCompleteTotal = GetControl<NumberEdit>("NCompleteTotal");
            Explain = GetControl<XWSelectorEdit>("Explain");
            Comment = GetControl<XWSelectorEdit>("Comment");
            Atypeid1CanSelect = GetControl<XWSelectorEdit>("Atypeid1CanSelect");
            ChargeOffTotal = GetControl<NumberEdit>("ChargeOffTotal");
            NChargeOffTotal = GetControl<NumberEdit>("NChargeOffTotal");

            pnlList = GetControl<VPanel>("pnlList");
            customPanel = GetControl<VPanel>("customPanel");
            Grid = GetControl<FXGrid>("Grid");

            // These three grid columns go into locals rather than fields. They are needed only to
            // attach column-level handlers below, so nothing else in this class can reach them.
            XWNumberColumn ntotalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn totalColumn = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWDynamicColumn supportWordColumn = GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");

            MultAtypeSelect = GetControl<Button>("MultAtypeSelect");
            Atype = GetControl<XWSelectorEdit>("Atype");
            TotalInmoney = GetControl<NumberEdit>("TotalInmoney");
            // UserCodeOrFullName is looked up but gets no handler here.
            UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<TextEdit>("QueryFilter");
            QueryPtype = GetControl<Button>("QueryPtype");

            btnLanvatoBalance = GetControl<Button>("btnLanvatoBalance");
            auditBill = GetControl<Button>("auditBill");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            acReport = GetControl<ReportAction>("acReport");
            auditBillProcess = GetControl<Button>("auditBillProcess");
            Import = GetControl<Button>("Import");
            LoadAuditBill = GetControl<Button>("LoadAuditBill");
            btnQueryAtype = GetControl<Button>("btnQueryAtype");

            LoadDraft = GetControl<Button>("LoadDraft");
            VaildataDraft = GetControl<Button>("VaildataDraft");
            VaildataSave = GetControl<Button>("VaildataSave");

            btnClose = GetControl<CloseButton>("btnClose");

            //å¤„ç†äº‹ä»¶
            ExpenseBillAction act = Action as ExpenseBillAction;

            // Form-level events come first. Closing uses CancelEventArgs, so doFormClose can stop
            // the form from closing by setting Cancel.
            Change += new EventHandler(act.doFormChange);
            Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(act.doFormClose);
            Loaded += new EventHandler(act.doFormLoaded);
            // Each popup menu item gets its own handler, and no two menu items share one.
            ShowBalance.Click += new EventHandler(act.doShowBalance);
            ShowHeadDetail.Click += new EventHandler(act.doShowHeadDetail);
            modifyBill.Click += new EventHandler(act.doModiBill);
            RedWord.Click += new EventHandler(act.doRedWord);
            btnBillLog.Click += new EventHandler(act.dobtnBillLog);
            btnUpFile.Click += new EventHandler(act.DoUpFile);
            btnPrintRecord.Click += new EventHandler(act.dobtnPrintRecord);
            btnAddPrintCount.Click += new EventHandler(act.doAddPrintCount);
            btnBillCustom.Click += new EventHandler(act.doBillCustom);
            btnSendMessage.Click += new EventHandler(act.doSendMessage);
            btnImport.Click += new EventHandler(act.doImport);

            // BillDate, BillCode and Department share doDataChange, as do Grid, Atype and
            // TotalInmoney below. That handler therefore cannot assume it is attached to one
            // particular control.
            BillDate.Change += new EventHandler(act.doDataChange);
            BillCode.Change += new EventHandler(act.doDataChange);
            // Subsite, Btype, Denominated and Employee each have a dedicated handler. Denominated
            // goes to DoBtypeChangeForAtype, not to Btype's doBtypeChange.
            Subsite.Change += new EventHandler(act.doStypeChange);
            Btype.Change += new EventHandler(act.doBtypeChange);
            Denominated.Change += new EventHandler(act.DoBtypeChangeForAtype);
            Employee.Change += new EventHandler(act.doEtypeChange);
            Department.Change += new EventHandler(act.doDataChange);
            Currency.Change += new EventHandler(act.CurrencyChange);
            ExchangeRate.Change += new EventHandler(act.RateChange);
            // An edit of NCompleteTotal goes to its own handler instead of the shared
            // doDataChange.
            NCompleteTotal.Change += new EventHandler(act.doNCompleteTotalChange);
            // Explain and Comment each get a Change handler and a separate EnterPress handler, and
            // neither control shares a handler with the other.
            Explain.Change += new EventHandler(act.doExpDataChange);
            Explain.EnterPress += new EventHandler<EnterPressEventArgs>(act.doExpEnterPress);
            Comment.Change += new EventHandler(act.doComDataChange);
            Comment.EnterPress += new EventHandler<EnterPressEventArgs>(act.doComEnterPress);
            // NChargeOffTotal is the only charge-off editor with a handler, ChangeChargeOffTotal.
            NChargeOffTotal.Change += new EventHandler(act.ChangeChargeOffTotal);

            // Grid edits share doDataChange. New rows, the start of a cell edit and the moment
            // before a selection change each go to their own handler.
            Grid.Change += new EventHandler(act.doDataChange);
            Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(act.doNewRecord);
            Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(act.doGridCellBeginEdit);
            Grid.SelectionBeforeChanged += new EventHandler(act.doSelectionBeforeChanged);
            // The two number columns raise ColumnChangeEventArgs and go to different handlers,
            // NtotalSPChange and TotalSPChange.
            ntotalColumn.Change += new EventHandler<ColumnChangeEventArgs>(act.NtotalSPChange);
            totalColumn.Change += new EventHandler<ColumnChangeEventArgs>(act.TotalSPChange);
            // The dynamic column uses a NotifyConfigEventHandler delegate rather than
            // EventHandler, bound to SaleBillAction_BeforeNotifyConfig.
            supportWordColumn.BeforeNotifyConfig += new NotifyConfigEventHandler(act.SaleBillAction_BeforeNotifyConfig);
            // The MultAtypeSelect button gets a click handler, while Atype's edits fall into the
            // shared doDataChange.
            MultAtypeSelect.Click += new EventHandler(act.doMultAtypeSelect);
            Atype.Change += new EventHandler(act.doDataChange);

            TotalInmoney.Change += new EventHandler(act.doDataChange);

            // Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype, so
            // the same query can start from the keyboard or the button.
            QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(act.doMultQueryPtype);
            QueryPtype.Click += new EventHandler(act.doMultQueryPtype);
            btnLanvatoBalance.Click += new EventHandler(act.doLanvatoBalance);

            // The report action asks doGetReportMasterData for its master data through
            // ReportGetMasterDataEventArgs. The btnPrint field itself gets no handler here.
            auditBill.Click += new EventHandler(act.DoChechBill);
            acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(act.doGetReportMasterData);

            // auditBillProcess uses DoChechBillProcess, which is a separate handler from
            // auditBill's DoChechBill.
            auditBillProcess.Click += new EventHandler(act.DoChechBillProcess);
            // The Import button runs ImportData, while the btnImport menu item runs doImport, so
            // the two import entry points do not share a handler.
            Import.Click += new EventHandler(act.ImportData);
            LoadAuditBill.Click += new EventHandler(act.doLoadAuditBill);
            LoadDraft.Click += new EventHandler(act.doLoadDraft);
            // VaildataDraft and VaildataSave share doVaildata. Any difference between a draft
            // check and a save check must be worked out inside that one handler.
            VaildataDraft.Click += new EventHandler(act.doVaildata);
            VaildataSave.Click += new EventHandler(act.doVaildata);
            // This is the last subscription. Any control added to the layout needs its lookup and
            // its wiring added in the matching stage above.
            btnQueryAtype.Click += new EventHandler(act.doQueryAuditAtype);
        }

        #endregion
    }
}
