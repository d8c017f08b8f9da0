/*
 * Binds the controls of a repair send bill form, looked up by name from its layout, and routes
 * their events to a RepairSendBillAction. InitializeAction fetches each control with GetControl,
 * storing most in internal fields. Hotkeys, grid columns and the second report action are kept as
 * locals, used only to attach handlers. It then casts base.Action to RepairSendBillAction and
 * subscribes that object's methods to form, menu, header, grid, column, report and button events.
 * Every lookup comes before the subscriptions, because each subscription dereferences a control
 * fetched earlier in the same method.
 */
namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// A Form subclass that holds no logic of its own: all behaviour lives in the action object
    /// whose methods InitializeAction attaches as event handlers.
    /// </summary>
    public class RepairSendBillForm : Form
    {
        /// <summary>
        /// These hidden fields are only fetched in InitializeAction and get no handlers here; being
        /// internal, code elsewhere in the same assembly can read them through the form.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField GridType;
        internal HiddenField PriceTrack;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField ifyearbill;
        /// <summary>
        /// Checke and Checker are fetched but get no event handlers in this form.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel Checker;
        /// <summary>
        /// BillAssistant and pmDropDown get no handlers here, while every menu item declared after
        /// them gets a Click handler.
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
        /// <summary>
        /// Header editors: most route Change to a dedicated action method, but BillDate, BillCode
        /// and Department share doDataChange.
        /// </summary>
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Stock;
        internal DropDownEdit Currency;
        internal TextEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal TextEdit entryCode;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// The grid is both a field and the owner of the columns looked up below under names
        /// carrying the grid's name.
        /// </summary>
        internal FXGrid Grid;
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        internal CheckBox SetVisible;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        internal Button auditBillProcess;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        internal DropDownEdit SerialPrintNum;
        internal Button LoadAuditBill;
        internal Button LoadReceive;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal CloseButton btnClose;

        /// <summary>
        /// Runs the lookups first and the event wiring second; moving a subscription above the
        /// GetControl call for its control would dereference a null field.
        /// </summary>
        protected override void InitializeAction()
        {
            // Each string must match a control name in the form's layout, and the type argument
            // must match that control's type.
            this.BillType = base.GetControl<HiddenField>("BillType");
            this.DefaultQty = base.GetControl<HiddenField>("DefaultQty");
            this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = base.GetControl<HiddenField>("hdnMngSerial");
            this.GridType = base.GetControl<HiddenField>("GridType");
            this.PriceTrack = base.GetControl<HiddenField>("PriceTrack");
            this.DoubleUnit = base.GetControl<HiddenField>("DoubleUnit");
            this.Costing = base.GetControl<HiddenField>("Costing");
            this.IfMultiCode = base.GetControl<HiddenField>("IfMultiCode");
            this.PrintOrder = base.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<HiddenField>("UserConfig");
            this.ifyearbill = base.GetControl<HiddenField>("ifyearbill");
            this.Checke = base.GetControl<TextLabel>("Checke");
            this.Checker = base.GetControl<TextLabel>("Checker");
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
            this.Stock = base.GetControl<XWSelectorEdit>("Stock");
            this.Currency = base.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<TextEdit>("ExchangeRate");
            this.Explain = base.GetControl<XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.entryCode = base.GetControl<TextEdit>("entryCode");
            this.pnlList = base.GetControl<VPanel>("pnlList");
            this.customPanel = base.GetControl<VPanel>("customPanel");
            // The hotkeys are locals because nothing after this method needs them; they serve only
            // to attach their Execute handlers further down.
            Hotkey hotkey1 = base.GetControl<Hotkey>("__hotkey1");
            Hotkey hotkey2 = base.GetControl<Hotkey>("__hotkey2");
            this.Grid = base.GetControl<FXGrid>("Grid");
            // These columns are also locals, fetched by name only so their column-level events can
            // be attached below.
            XWSelectorColumn selectorColumn1 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn selectorColumn2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn selectorColumn3 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWNumberColumn numberColumn1 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn numberColumn2 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn numberColumn3 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            SelectorColumn errDesColumn = base.GetControl<SelectorColumn>("__卍Grid卍selectorColumn1");
            XWDynamicColumn dynamicColumn = base.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.SerialPanel = base.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<Run>("SerialPanelRun");
            this.SetVisible = base.GetControl<CheckBox>("SetVisible");
            this.UserCodeOrFullName = base.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Button>("QueryPtype");
            this.auditBill = base.GetControl<Button>("auditBill");
            this.auditBillProcess = base.GetControl<Button>("auditBillProcess");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.SerialPrint = base.GetControl<XWPrintButton>("SerialPrint");
            // A second ReportAction, separate from acReport, which gets its own master-data and
            // detail-list handlers below.
            ReportAction serialReport = base.GetControl<ReportAction>("__reportAction1");
            this.SerialPrintNum = base.GetControl<DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = base.GetControl<Button>("LoadAuditBill");
            this.LoadReceive = base.GetControl<Button>("LoadReceive");
            this.LoadDraft = base.GetControl<Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Button>("VaildataSave");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            // The cast requires the form's Action to be a RepairSendBillAction; any other action
            // type makes this explicit cast throw InvalidCastException before any handler is
            // attached.
            RepairSendBillAction action = (RepairSendBillAction) base.Action;
            // Form-level events: changes, closing (which passes CancelEventArgs, so the handler
            // can set Cancel to stop the close) and loading.
            base.Change += new EventHandler(action.doFormChange);
            base.Closing += new EventHandler<CancelEventArgs>(action.doFormClose);
            base.Loaded += new EventHandler(action.doReceiveQueryLoad);
            this.ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new EventHandler(action.doModiBill);
            this.RedWord.Click += new EventHandler(action.doRedWord);
            this.btnBillLog.Click += new EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(action.doSendMessage);
            // BillDate, BillCode, Department and the grid's own Change all call the same
            // doDataChange, so that method sees changes from four different senders.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.BillCode.Change += new EventHandler(action.doDataChange);
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            this.Btype.Change += new EventHandler(action.doBtypeChange);
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.Department.Change += new EventHandler(action.doDataChange);
            this.Stock.Change += new EventHandler(action.doKtypeChange);
            this.Currency.Change += new EventHandler(action.CurrencyChange);
            this.Explain.Change += new EventHandler(action.doExpDataChange);
            // Explain and Comment each have two handlers: one for value changes and one for the
            // Enter key.
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            // entryCode gets only an Enter handler, so typing in it raises nothing until Enter is
            // pressed.
            this.entryCode.EnterPress += new EventHandler<EnterPressEventArgs>(action.DoEntryCodeEnter);
            hotkey1.Execute += new EventHandler(action.doCtrlShiftF2);
            hotkey2.Execute += new EventHandler(action.doSelectGoodsNumber);
            // Grid events: new rows, the start of cell edits, row double clicks, the step before
            // and after a selection change, and data changes.
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            this.Grid.Change += new EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new EventHandler(action.doLoadSerial);
            // The first selector column sends both its shortcut key and its double click to
            // doViewOutSerial, and gets its displayed text from doGetSNDisplayText.
            selectorColumn1.ShortcutPress += new EventHandler<SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            selectorColumn1.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            selectorColumn1.DoubleClick += new EventHandler<SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            // The second and third selector columns share doPtypeChange, so that handler receives
            // changes from either column through ColumnChangeEventArgs.
            selectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            selectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            // Each number column has its own change handler: doQtyChange, doUnitRateChange and
            // doNQtyChange.
            numberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            numberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doUnitRateChange);
            numberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
            // The column fetched as errDesColumn takes three selector events: button click, Enter
            // and selection, each with its own handler.
            errDesColumn.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.doGetErrDesInit);
            errDesColumn.EnterPress += new EventHandler<SelectorEnterPressEventArgs>(action.doSelectErrDesEnterPress);
            errDesColumn.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doErrDesSelected);
            // The dynamic column uses the NotifyConfigEventHandler delegate rather than
            // EventHandler, wired to SaleBillAction_BeforeNotifyConfig on the same action object.
            dynamicColumn.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // Toggling SetVisible calls doHiddenColumn.
            this.SetVisible.Change += new EventHandler(action.doHiddenColumn);
            // QueryFilter's Enter and QueryPtype's Click share doMultQueryPtype, so that method's
            // parameter types must accept both EnterPressEventArgs and plain EventArgs.
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
            // The two audit buttons call separate methods, DoChechBill and DoChechBillProcess.
            this.auditBill.Click += new EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
            // acReport and serialReport each get a GetMasterData and an InitDetailList handler,
            // with distinct methods per report.
            this.acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            serialReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            serialReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            // LoadAuditBill, LoadReceive and LoadDraft each call their own load method on the
            // action.
            this.LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
            this.LoadReceive.Click += new EventHandler(action.doLoadReceive);
            this.LoadDraft.Click += new EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave both call doVaildata; inside it only the sender
            // argument distinguishes which of the two buttons was clicked.
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
            this.VaildataSave.Click += new EventHandler(action.doVaildata);
        }
    }
}
