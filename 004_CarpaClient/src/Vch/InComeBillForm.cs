/*
 * Looks up the controls of a large form and subscribes their events to an InComeBillAction. The
 * controls are header editors, a popup menu, an FXGrid with three named columns, and a row of
 * buttons. InitializeAction works in two phases: it fills every field by name, then casts Action
 * and attaches the handlers, so no field is still unset when it is dereferenced. Several action
 * methods serve more than one control, and some serve events with different argument types. One
 * handler call can therefore come from different sources.
 */
using System;
using System.ComponentModel;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
    public class InComeBillForm : Form
    {
        internal Galbenia.Windows.Controls.Label lblTitle;
        /// <summary>
        /// The hidden fields from BillType to LanvatoBalance hold values with no visible editor,
        /// and none of them gets an event handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        internal Galbenia.Windows.Controls.HiddenField isini;
        internal Galbenia.Windows.Controls.HiddenField MultAtype;
        internal Galbenia.Windows.Controls.HiddenField lanvatoStr;
        internal Galbenia.Windows.Controls.HiddenField MultBrand;
        internal Galbenia.Windows.Controls.HiddenField LanvatoBalance;
        /// <summary>
        /// These four TextLabel fields only display values; no handler is attached to any of them.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        /// <summary>
        /// BillAssistant and pmDropDown are fetched without subscriptions, and only the MenuItem
        /// entries that follow get Click handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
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
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
        internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
        internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// Grid is typed as CarpaClient.Controls.FXGrid rather than a library grid type. Its
        /// NewRecord, CellBeginEdit, SelectionBeforeChanged and Change events are all wired below.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        internal Galbenia.Windows.Controls.Button MultAtypeSelect;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        internal Galbenia.Windows.Controls.Button btnLanvatoBalance;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal Galbenia.Windows.Controls.Button Import;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        /// <summary>
        /// btnClose gets no handler in this method. The only close-related subscription is the
        /// form's Closing event.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.PrintOrder = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.isini = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            this.MultAtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            this.lanvatoStr = this.GetControl<Galbenia.Windows.Controls.HiddenField>("lanvatoStr");
            this.MultBrand = this.GetControl<Galbenia.Windows.Controls.HiddenField>("MultBrand");
            this.LanvatoBalance = this.GetControl<Galbenia.Windows.Controls.HiddenField>("LanvatoBalance");
            this.Checke = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.ShowBalance = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
            this.ShowHeadDetail = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.FlowPanelParent = this.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Denominated = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
            this.AlertDay = this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
            this.CompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
            this.NCompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
            this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.Atypeid1CanSelect = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            this.ChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
            this.NChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            this.pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The three grid columns are held in locals, not fields, so their handlers can only be
            // attached within this method. Their lookup names carry a __卍Grid卍 prefix that the
            // local names repeat.
            Galbenia.Windows.Controls.XWNumberColumn Grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn Grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            // The dynamic column is fetched as XWDynamicColumn and later receives a
            // NotifyConfigEventHandler, a delegate type distinct from EventHandler.
            Galbenia.Windows.Controls.XWDynamicColumn Grid卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.MultAtypeSelect = this.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
            this.Atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.TotalInmoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.btnLanvatoBalance = this.GetControl<Galbenia.Windows.Controls.Button>("btnLanvatoBalance");
            this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.Import = this.GetControl<Galbenia.Windows.Controls.Button>("Import");
            this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast throws InvalidCastException unless Action is an InComeBillAction. In that
            // case the form keeps its filled fields but has no event wired at all.
            InComeBillAction execAction = (InComeBillAction)this.Action;
            // base.Change and base.Closing are the form's own events. Closing passes
            // CancelEventArgs, so doFormClose can set Cancel to keep the form open.
            base.Change += new System.EventHandler(execAction.doFormChange);
            base.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(execAction.doFormClose);
            // Each of the ten menu items maps to its own handler, so no menu handler is shared.
            this.ShowBalance.Click += new System.EventHandler(execAction.doShowBalance);
            this.ShowHeadDetail.Click += new System.EventHandler(execAction.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(execAction.doModiBill);
            this.RedWord.Click += new System.EventHandler(execAction.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(execAction.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(execAction.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(execAction.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(execAction.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(execAction.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(execAction.doSendMessage);
            // doDataChange is shared by BillDate, BillCode, Department, Grid, Atype and
            // TotalInmoney. It cannot tell which of the six raised the change unless it inspects
            // the sender.
            this.BillDate.Change += new System.EventHandler(execAction.doDataChange);
            this.BillCode.Change += new System.EventHandler(execAction.doDataChange);
            // Subsite, Btype and Employee get dedicated change handlers instead of doDataChange.
            // Denominated, AlertDay and Atypeid1CanSelect receive no Change subscription here.
            this.Subsite.Change += new System.EventHandler(execAction.doStypeChange);
            this.Btype.Change += new System.EventHandler(execAction.doBtypeChange);
            this.Employee.Change += new System.EventHandler(execAction.doEtypeChange);
            // A currency switch and a rate edit arrive as separate calls to CurrencyChange and
            // RateChange, so each handler sees only its own control's change.
            this.Currency.Change += new System.EventHandler(execAction.CurrencyChange);
            this.ExchangeRate.Change += new System.EventHandler(execAction.RateChange);
            // Of the four total editors, only NCompleteTotal and NChargeOffTotal get handlers.
            // CompleteTotal and ChargeOffTotal are fetched with no subscription.
            this.NCompleteTotal.Change += new System.EventHandler(execAction.doNCompleteTotalChange);
            this.Department.Change += new System.EventHandler(execAction.doDataChange);
            // Explain and Comment each get one Change handler and a separate EnterPress handler,
            // so editing the text and pressing Enter reach different methods.
            this.Explain.Change += new System.EventHandler(execAction.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(execAction.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(execAction.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(execAction.doComEnterPress);
            this.NChargeOffTotal.Change += new System.EventHandler(execAction.ChangeChargeOffTotal);
            // The grid's four events go to four handlers. Its generic Change goes to the shared
            // doDataChange rather than to a grid-specific method.
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(execAction.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(execAction.doGridCellBeginEdit);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(execAction.doSelectionBeforeChanged);
            this.Grid.Change += new System.EventHandler(execAction.doDataChange);
            // Each number column raises Change with ColumnChangeEventArgs, so edits in the first
            // column reach NtotalSPChange and edits in the second reach TotalSPChange.
            Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(execAction.NtotalSPChange);
            Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(execAction.TotalSPChange);
            // The handler is bound by this exact member name on execAction, so renaming
            // SaleBillAction_BeforeNotifyConfig in the action means changing this line too.
            Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(execAction.SaleBillAction_BeforeNotifyConfig);
            this.MultAtypeSelect.Click += new System.EventHandler(execAction.doMultAtypeSelect);
            this.Atype.Change += new System.EventHandler(execAction.doDataChange);
            this.TotalInmoney.Change += new System.EventHandler(execAction.doDataChange);
            // doMultQueryPtype is bound to an EnterPress event that carries EnterPressEventArgs
            // and to a plain Click. Delegate parameter contravariance lets one method whose second
            // parameter is EventArgs serve both. Pressing Enter in QueryFilter and clicking
            // QueryPtype therefore run the same handler.
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(execAction.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(execAction.doMultQueryPtype);
            this.btnLanvatoBalance.Click += new System.EventHandler(execAction.doLanvatoBalance);
            // The handler names DoChechBill and DoChechBillProcess must match the action's members
            // exactly as spelled here.
            this.auditBill.Click += new System.EventHandler(execAction.DoChechBill);
            // acReport's GetMasterData event hands doGetReportMasterData a
            // ReportGetMasterDataEventArgs, through which the handler can supply the report's
            // master data.
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(execAction.doGetReportMasterData);
            this.auditBillProcess.Click += new System.EventHandler(execAction.DoChechBillProcess);
            this.Import.Click += new System.EventHandler(execAction.ImportData);
            this.LoadAuditBill.Click += new System.EventHandler(execAction.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(execAction.doLoadDraft);
            // VaildataDraft and VaildataSave both call doVaildata. Any difference between the
            // draft and save checks must be worked out inside that handler, for example from the
            // sender.
            this.VaildataDraft.Click += new System.EventHandler(execAction.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(execAction.doVaildata);
            // Clicking btnQueryAtype reaches doQueryAuditAtype, while edits to Atype itself only
            // reach doDataChange, so the two ways of touching that value run different handlers.
            this.btnQueryAtype.Click += new System.EventHandler(execAction.doQueryAuditAtype);
        }
    }
}
