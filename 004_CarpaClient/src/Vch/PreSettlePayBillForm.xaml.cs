/*
 * Binds a bill-entry form's named controls to typed fields and routes their events to one action
 * object. InitializeAction first fetches every control by its string name through GetControl, then
 * casts the form's Action to PreSettlePayBillAction and attaches that object's methods to form
 * lifecycle, menu, editor, grid, column, report and button events. The form holds no logic of its
 * own: all behaviour lives in the handler methods, which receive events from many controls that
 * share a few handlers. The control fields must be filled before any subscription line runs, which
 * is why lookups come first.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Resources;
using CarpaClient.Utils;


using System.IO.IsolatedStorage;
namespace CarpaClient.Vch
{
    /// <summary>
    /// A form whose control references are filled by name at initialization rather than declared in
    /// markup-generated code, with all event handling delegated to the action object.
    /// </summary>
    public class PreSettlePayBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Runs two phases in a fixed order: the name lookups, then the event wiring. Each
        /// subscription dereferences a field set in the first phase, so moving a subscription above
        /// its lookup makes it operate on a null field.
        /// </summary>
        protected override void InitializeAction()
        {
            // Each string passed to GetControl must match the control's name in the form
            // definition, and the generic argument must match that control's type.
            this.lblTitle = base.GetControl<Label>("lblTitle");
            this.BillType = base.GetControl<HiddenField>("BillType");
            this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
            this.PrintOrder = base.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<HiddenField>("UserConfig");
            this.isini = base.GetControl<HiddenField>("isini");
            this.Checke = base.GetControl<TextLabel>("Checke");
            this.Checker = base.GetControl<TextLabel>("Checker");
            this.UpdateE = base.GetControl<TextLabel>("UpdateE");
            this.Tallyer = base.GetControl<TextLabel>("Tallyer");
            this.BillAssistant = base.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<PopupMenu>("pmDropDown");
            this.ShowHeadDetail = base.GetControl<MenuItem>("ShowHeadDetail");
            this.modifyBill = base.GetControl<MenuItem>("modifyBill");
            this.RedWord = base.GetControl<MenuItem>("RedWord");
            this.btnBillLog = base.GetControl<MenuItem>("btnBillLog");
            this.btnUpFile = base.GetControl<MenuItem>("btnUpFile");
            this.btnPrintRecord = base.GetControl<MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = base.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<MenuItem>("btnSendMessage");
            this.FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.Btype = base.GetControl<XWSelectorEdit>("Btype");
            this.Denominated = base.GetControl<XWSelectorEdit>("Denominated");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.Currency = base.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<NumberEdit>("ExchangeRate");
            this.Atypeid1CanSelect = base.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
            this.Explain = base.GetControl<XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.araptotal = base.GetControl<TextLabel>("araptotal");
            this.ysyftotal = base.GetControl<TextLabel>("ysyftotal");
            this.pnlList = base.GetControl<VPanel>("pnlList");
            this.customPanel = base.GetControl<VPanel>("customPanel");
            this.Grid = base.GetControl<FXGrid>("Grid");
            // These two grid columns are kept only as locals because they are needed solely to
            // attach their Change handlers further down; no other member of the form refers to
            // them. Their lookup names are used exactly as given.
            XWNumberColumn ntotalColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn totalColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            this.UserCodeOrFullName = base.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Button>("QueryPtype");
            this.auditBill = base.GetControl<Button>("auditBill");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.report = base.GetControl<ReportAction>("report");
            this.auditBillProcess = base.GetControl<Button>("auditBillProcess");
            this.LoadOrder = base.GetControl<Button>("LoadOrder");
            this.LoadAuditBill = base.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = base.GetControl<Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Button>("btnQueryAtype");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            this.Import = base.GetControl<Button>("Import");
            // The cast throws InvalidCastException if the form's Action is any other type, so this
            // form can only run with a PreSettlePayBillAction attached. Every handler below is a
            // method on this single instance, so they share whatever state it keeps.
            PreSettlePayBillAction handler = (PreSettlePayBillAction)this.Action;
            // Form-level events: Change and Loading/Loaded go to three different handlers, and
            // Closing passes CancelEventArgs so its handler can stop the close by setting Cancel.
            this.Change += new EventHandler(handler.doFormChange);
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(handler.doFormClose);
            this.Loading += new EventHandler(handler.doLoading);
            this.Loaded += new EventHandler(handler.OnLoaded);
            // Menu items from the drop-down menu each get their own Click handler; none are
            // shared.
            this.ShowHeadDetail.Click += new EventHandler(handler.doShowHeadDetail);
            this.modifyBill.Click += new EventHandler(handler.doModiBill);
            this.RedWord.Click += new EventHandler(handler.doRedWord);
            this.btnBillLog.Click += new EventHandler(handler.dobtnBillLog);
            this.btnUpFile.Click += new EventHandler(handler.DoUpFile);
            this.btnPrintRecord.Click += new EventHandler(handler.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(handler.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(handler.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(handler.doSendMessage);
            // doDataChange is shared by BillDate, BillCode, Department and the Grid, so it must
            // not depend on which of these raised the event unless it inspects the sender.
            this.BillDate.Change += new EventHandler(handler.doDataChange);
            this.BillCode.Change += new EventHandler(handler.doDataChange);
            // Subsite gets separate handlers for typed changes (Change) and picks made in the
            // selector (SelectorSelected).
            this.Subsite.Change += new EventHandler(handler.doStypeChange);
            this.Subsite.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(handler.doStypeSelectorSelected);
            this.Btype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(handler.doBtypeSelectorSelected);
            this.Btype.Change += new EventHandler(handler.doBtypeChange);
            // Denominated reuses the Btype selector handler but, unlike Btype, gets no Change
            // handler, so editing it by typing alone reaches none of the handler methods wired
            // here.
            this.Denominated.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(handler.doBtypeSelectorSelected);
            this.Employee.Change += new EventHandler(handler.doEtypeChange);
            this.Employee.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(handler.doEmployeeSelectorSelected);
            this.Department.Change += new EventHandler(handler.doDataChange);
            // Currency and ExchangeRate have separate handlers, so a currency change and a manual
            // rate edit can be handled differently.
            this.Currency.Change += new EventHandler(handler.CurrencyChange);
            this.ExchangeRate.Change += new EventHandler(handler.RateChange);
            // Explain and Comment each handle both Change and EnterPress, with a distinct pair of
            // handlers per editor.
            this.Explain.Change += new EventHandler(handler.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(handler.doExpEnterPress);
            this.Comment.Change += new EventHandler(handler.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(handler.doComEnterPress);
            // Grid events cover new rows, the start of a cell edit, the moment before the
            // selection moves, general changes and row deletion.
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(handler.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(handler.doGridCellBeginEdit);
            this.Grid.SelectionBeforeChanged += new EventHandler(handler.doSelectionBeforeChanged);
            this.Grid.Change += new EventHandler(handler.doDataChange);
            this.Grid.RowDeleted += new EventHandler(handler.RowDeleted);
            // Column-level Change events carry ColumnChangeEventArgs, giving the two handlers
            // column-specific detail that the grid's general Change event does not.
            ntotalColumn.Change += new EventHandler<ColumnChangeEventArgs>(handler.NtotalSPChange);
            totalColumn.Change += new EventHandler<ColumnChangeEventArgs>(handler.TotalSPChange);
            // Pressing Enter in QueryFilter and clicking QueryPtype run the same doMultQueryPtype,
            // so both trigger the same query.
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(handler.doMultQueryPtype);
            this.QueryPtype.Click += new EventHandler(handler.doMultQueryPtype);
            // auditBill and auditBillProcess go to two different handlers, DoChechBill and
            // DoChechBillProcess.
            this.auditBill.Click += new EventHandler(handler.DoChechBill);
            // The report action asks the handler for its style on InitReportStyle and for its
            // header data on GetMasterData.
            this.report.InitReportStyle += new EventHandler<ReportInitStyleEventArgs>(handler.DoInitReportStyle);
            this.report.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(handler.doGetReportMasterData);
            this.auditBillProcess.Click += new EventHandler(handler.DoChechBillProcess);
            // LoadOrder, LoadAuditBill and LoadDraft each have their own load handler.
            this.LoadOrder.Click += new EventHandler(handler.LoadOrder);
            this.LoadAuditBill.Click += new EventHandler(handler.doLoadAuditBill);
            this.LoadDraft.Click += new EventHandler(handler.doLoadDraft);
            // Both validation buttons call the same doVaildata, so any difference between the
            // draft and save paths must be decided inside that method.
            this.VaildataDraft.Click += new EventHandler(handler.doVaildata);
            this.VaildataSave.Click += new EventHandler(handler.doVaildata);
            this.btnQueryAtype.Click += new EventHandler(handler.doQueryAuditAtype);
            // Import is wired last; its handler ImportData has no other caller among the
            // subscriptions here.
            this.Import.Click += new EventHandler(handler.ImportData);
        }
        /// <summary>
        /// Control fields are internal, so other types in this assembly can reach them, and every
        /// one stays null until InitializeAction has run.
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblTitle;
        /// <summary>
        /// Hidden fields carry values on the form that the user never sees or edits; none of them
        /// has an event handler wired here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        internal Galbenia.Windows.Controls.HiddenField isini;
        /// <summary>
        /// These text labels are read-only displays with no handlers attached, so they are only
        /// written or read by other code.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        /// <summary>
        /// BillAssistant and pmDropDown are looked up but not wired; the pmDropDown menu items are
        /// wired individually instead.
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
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        /// <summary>
        /// Atypeid1CanSelect is fetched but given no handler, unlike the other selector editors on
        /// the form.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        /// <summary>
        /// Both total labels are display-only, and no handler is attached to either.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel araptotal;
        internal Galbenia.Windows.Controls.TextLabel ysyftotal;
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// Grid is the only field typed from CarpaClient.Controls; every other control type here
        /// comes from Galbenia.Windows.Controls.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// UserCodeOrFullName has no handler of its own; only QueryFilter and QueryPtype trigger
        /// the query.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        internal Galbenia.Windows.Controls.Button auditBill;
        /// <summary>
        /// btnPrint and btnClose are fetched but not subscribed here, so their click behaviour
        /// comes from the control types themselves.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction report;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal Galbenia.Windows.Controls.Button LoadOrder;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        internal Galbenia.Windows.Controls.Button Import;
    }
}
