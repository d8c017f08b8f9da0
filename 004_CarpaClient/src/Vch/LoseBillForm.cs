/*
 * Binds a bill-entry form to its action object. InitializeAction looks up each named control
 * through the base form's GetControl<T>. Controls used later are kept in fields, and those needed
 * only for wiring are kept in locals. It then casts the form's Action to LoseBillAction and
 * attaches that object's methods to events on the form, the header editors, the menu items, the
 * grid and its columns, the hotkeys, the buttons and the two report actions. All the logic runs in
 * those LoseBillAction handlers. This class only connects controls to them, and every lookup must
 * finish before the wiring that uses it.
 */
namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Form subclass whose internal fields expose controls to other code in the assembly. All of
    /// them stay null until InitializeAction has run.
    /// </summary>
    public class LoseBillForm : Form
    {
        /// <summary>
        /// Hidden fields hold values on the form without showing them. This class only assigns them
        /// and never reads or writes their values.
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
        /// <summary>
        /// Text labels. No event handler is attached to any of them here.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        /// <summary>
        /// The menu button and popup menu get no handlers of their own. Each menu item below gets
        /// its own Click handler in InitializeAction.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem StockQtyInTime;
        internal MenuItem ShowHeadDetail;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem ImportBill;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem DeleteIsQtyZero;
        /// <summary>
        /// The only checkbox on the form. Its Change event is routed to doChangeWx.
        /// </summary>
        internal CheckBox IfWx;
        /// <summary>
        /// Layout containers. They are looked up but receive no event wiring here.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        /// <summary>
        /// Bill header editors. Date, code and department share the generic doDataChange, while
        /// employee, subsite and stock each have a dedicated handler.
        /// </summary>
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Stock;
        internal DropDownEdit Currency;
        internal TextEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal TextEdit entryCode;
        /// <summary>
        /// Panels around the grid. They are looked up only so the action side can reach them
        /// through these fields.
        /// </summary>
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// Main detail grid. Row, selection, rendering and data-bind events all go to the action,
        /// and its columns are wired separately as locals.
        /// </summary>
        internal FXGrid Grid;
        /// <summary>
        /// Expandable serial panel and its text run. Grid double-click and selection change route
        /// to serial-related handlers.
        /// </summary>
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        /// <summary>
        /// Search controls. The drop-down has no handler here, and the text box and button share
        /// one query handler.
        /// </summary>
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        /// <summary>
        /// Two audit buttons with separate handlers, DoChechBill and DoChechBillProcess.
        /// </summary>
        internal Button auditBill;
        internal Button auditBillProcess;
        /// <summary>
        /// The two print buttons pair with two report actions. acReport is kept in a field, while
        /// the second report action is looked up by name as a local.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        internal DropDownEdit SerialPrintNum;
        /// <summary>
        /// Buttons for loading an audited bill or a draft and for running validation before draft
        /// or save.
        /// </summary>
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        /// <summary>
        /// The close button is looked up but gets no handler here. Closing is intercepted through
        /// the form's Closing event instead.
        /// </summary>
        internal CloseButton btnClose;

        /// <summary>
        /// Base-class hook that fills every control field and then subscribes the action's
        /// handlers. DebuggerNonUserCode makes the debugger step over it.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each field takes the control registered under the exact string given. Renaming a
            // control in the form definition without changing the string here breaks the lookup
            // for that field.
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
            this.Checke = base.GetControl<TextLabel>("Checke");
            this.UpdateE = base.GetControl<TextLabel>("UpdateE");
            this.Checker = base.GetControl<TextLabel>("Checker");
            this.Tallyer = base.GetControl<TextLabel>("Tallyer");
            this.BillAssistant = base.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<PopupMenu>("pmDropDown");
            this.StockQtyInTime = base.GetControl<MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = base.GetControl<MenuItem>("ShowHeadDetail");
            this.modifyBill = base.GetControl<MenuItem>("modifyBill");
            this.RedWord = base.GetControl<MenuItem>("RedWord");
            this.ImportBill = base.GetControl<MenuItem>("ImportBill");
            this.btnBillLog = base.GetControl<MenuItem>("btnBillLog");
            this.btnUpFile = base.GetControl<MenuItem>("btnUpFile");
            this.btnPrintRecord = base.GetControl<MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = base.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<MenuItem>("btnSendMessage");
            this.DeleteIsQtyZero = base.GetControl<MenuItem>("DeleteIsQtyZero");
            this.IfWx = base.GetControl<CheckBox>("IfWx");
            this.FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.Stock = base.GetControl<XWSelectorEdit>("Stock");
            this.Currency = base.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<TextEdit>("ExchangeRate");
            this.Explain = base.GetControl<XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.entryCode = base.GetControl<TextEdit>("entryCode");
            this.pnlList = base.GetControl<VPanel>("pnlList");
            this.customPanel = base.GetControl<VPanel>("customPanel");
            // Hotkeys are kept only in locals because nothing after this method needs them. Their
            // Execute events are wired further down.
            Hotkey hotkey = base.GetControl<Hotkey>("__hotkey1");
            Hotkey hotkey2 = base.GetControl<Hotkey>("__hotkey2");
            // Grid is assigned before its column lookups. The column names begin with the grid's
            // name, so they belong to this grid.
            this.Grid = base.GetControl<FXGrid>("Grid");
            // Grid columns are located by their generated name strings, and the string alone
            // decides which column each local refers to. The local variable numbers carry no
            // meaning, and gaps in them do not mean columns are missing from this wiring.
            XWSelectorColumn column = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn column2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn column3 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWSelectorColumn column4 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            XWSelectorColumn column5 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            DateColumn column8 = base.GetControl<DateColumn>("__卍Grid卍dateColumn1");
            DateColumn column9 = base.GetControl<DateColumn>("__卍Grid卍dateColumn2");
            TextColumn column11 = base.GetControl<TextColumn>("__卍Grid卍textColumn1");
            XWNumberColumn column12 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn column13 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn column14 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWNumberColumn column15 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            XWNumberColumn column16 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            XWNumberColumn column17 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            XWDynamicColumn column18 = base.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            // Serial panel controls and query controls are assigned after the grid columns. Their
            // position does not matter as long as it comes before the event wiring below.
            this.SerialPanel = base.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<Run>("SerialPanelRun");
            this.UserCodeOrFullName = base.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Button>("QueryPtype");
            this.auditBill = base.GetControl<Button>("auditBill");
            this.auditBillProcess = base.GetControl<Button>("auditBillProcess");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.SerialPrint = base.GetControl<XWPrintButton>("SerialPrint");
            // Second report action, kept only as a local. It receives the serial report handlers
            // below, while acReport gets the bill report ones.
            ReportAction action = base.GetControl<ReportAction>("__reportAction1");
            this.SerialPrintNum = base.GetControl<DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = base.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = base.GetControl<Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Button>("btnQueryAtype");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            // The form's Action must be a LoseBillAction, or this cast throws InvalidCastException
            // and none of the events below get wired. The cast follows all lookups because every
            // subscription below reads a field or local assigned above.
            LoseBillAction action2 = (LoseBillAction)this.Action;
            // Form-level events come first. Closing carries CancelEventArgs, so doFormClose can
            // stop the form from closing by setting Cancel.
            base.Change += new EventHandler(action2.doFormChange);
            base.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action2.doFormClose);
            // Each menu item maps to exactly one handler, and no two items share a handler.
            this.StockQtyInTime.Click += new EventHandler(action2.doStockQtyInTime);
            this.ShowHeadDetail.Click += new EventHandler(action2.doShowHeadDetail);
            this.modifyBill.Click += new EventHandler(action2.doModiBill);
            this.RedWord.Click += new EventHandler(action2.doRedWord);
            this.ImportBill.Click += new EventHandler(action2.doImportBill);
            this.btnBillLog.Click += new EventHandler(action2.dobtnBillLog);
            this.btnUpFile.Click += new EventHandler(action2.DoUpFile);
            this.btnPrintRecord.Click += new EventHandler(action2.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(action2.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(action2.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(action2.doSendMessage);
            this.DeleteIsQtyZero.Click += new EventHandler(action2.DoDeleteIsQtyZero);
            // Checkbox change handler.
            this.IfWx.Change += new EventHandler(action2.doChangeWx);
            // BillDate, BillCode, Department and Grid.Change all call the same doDataChange, so
            // edits there share one change-tracking path. Employee, Subsite and Stock use their
            // own handlers instead.
            this.BillDate.Change += new EventHandler(action2.doDataChange);
            this.BillCode.Change += new EventHandler(action2.doDataChange);
            this.Employee.Change += new EventHandler(action2.doEtypeChange);
            this.Subsite.Change += new EventHandler(action2.doStypeChange);
            this.Department.Change += new EventHandler(action2.doDataChange);
            this.Stock.Change += new EventHandler(action2.doKtypeChange);
            // Currency changes go to CurrencyChange. ExchangeRate has no handler here.
            this.Currency.Change += new EventHandler(action2.CurrencyChange);
            // Explain and Comment each get a Change handler and an EnterPress handler, so pressing
            // Enter in them is handled apart from value changes.
            this.Explain.Change += new EventHandler(action2.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action2.doExpEnterPress);
            this.Comment.Change += new EventHandler(action2.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action2.doComEnterPress);
            // entryCode reacts only to Enter, with no Change handler.
            this.entryCode.EnterPress += new EventHandler<EnterPressEventArgs>(action2.DoEntryCodeEnter);
            // The two hotkeys' Execute events map to separate handlers.
            hotkey.Execute += new EventHandler(action2.doCtrlShiftF2);
            hotkey2.Execute += new EventHandler(action2.doSelectGoodsNumber);
            // Grid events. SelectionBeforeChanged is raised ahead of SelectionChanged, which loads
            // the serial data for the newly selected row through doLoadSerial. A row double-click
            // shows that row's serials.
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action2.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action2.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new EventHandler(action2.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new EventHandler(action2.doSelectionBeforeChanged);
            this.Grid.Change += new EventHandler(action2.doDataChange);
            this.Grid.SelectionChanged += new EventHandler(action2.doLoadSerial);
            this.Grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action2.doCellRendering);
            this.Grid.AfterDataBind += new EventHandler(action2.doAfterDataBind);
            // The first selector column sends both ShortcutPress and DoubleClick to
            // doViewOutSerial, so the shortcut key and a double-click open the same view. It also
            // supplies its own display text and has change and selected handlers.
            column.ShortcutPress += new EventHandler<SelectorShortcutPressEventArgs>(action2.doViewOutSerial);
            column.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action2.doGetSNDisplayText);
            column.DoubleClick += new EventHandler<SelectorDoubleClickEventArgs>(action2.doViewOutSerial);
            column.Change += new EventHandler<ColumnChangeEventArgs>(action2.Dochange);
            column.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action2.Doselected);
            // Other selector columns. The third and fourth share doPtypeChange, so a change in
            // either runs the same logic.
            column2.Change += new EventHandler<ColumnChangeEventArgs>(action2.doCargoInfoChange);
            column3.Change += new EventHandler<ColumnChangeEventArgs>(action2.doPtypeChange);
            column4.Change += new EventHandler<ColumnChangeEventArgs>(action2.doPtypeChange);
            column5.Change += new EventHandler<ColumnChangeEventArgs>(action2.doItemChange);
            // Production-date and valid-date columns each have their own Change handler.
            column8.Change += new EventHandler<ColumnChangeEventArgs>(action2.doProduceDateInfoChange);
            column9.Change += new EventHandler<ColumnChangeEventArgs>(action2.doValidDateChange);
            // The text column reacts only to double-click, which calls selectUnit.
            column11.DoubleClick += new EventHandler(action2.selectUnit);
            // Number columns. The first two share doQtyDblClick on double-click but keep separate
            // Change handlers. The third and fourth have only Change handlers, doUnitRateChange
            // and doNQtyChange.
            column12.Change += new EventHandler<ColumnChangeEventArgs>(action2.doMQtyChange);
            column12.DoubleClick += new EventHandler(action2.doQtyDblClick);
            column13.DoubleClick += new EventHandler(action2.doQtyDblClick);
            column13.Change += new EventHandler<ColumnChangeEventArgs>(action2.doQtyChange);
            column14.Change += new EventHandler<ColumnChangeEventArgs>(action2.doUnitRateChange);
            column15.Change += new EventHandler<ColumnChangeEventArgs>(action2.doNQtyChange);
            // The fifth and sixth number columns only have their shown text supplied by
            // doNoCostDisplayText, with no Change handler here.
            column16.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action2.doNoCostDisplayText);
            column17.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action2.doNoCostDisplayText);
            // The dynamic column's BeforeNotifyConfig uses the NotifyConfigEventHandler delegate
            // rather than a generic EventHandler.
            column18.BeforeNotifyConfig += new NotifyConfigEventHandler(action2.SaleBillAction_BeforeNotifyConfig);
            // Pressing Enter in QueryFilter and clicking QueryPtype run the same doMultQueryPtype,
            // so both start the same query.
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(action2.doMultQueryPtype);
            this.QueryPtype.Click += new EventHandler(action2.doMultQueryPtype);
            // Audit buttons.
            this.auditBill.Click += new EventHandler(action2.DoChechBill);
            this.auditBillProcess.Click += new EventHandler(action2.DoChechBillProcess);
            // acReport fills its master data and detail list from the bill handlers. The local
            // report action below uses the serial variants of the same two events.
            this.acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action2.doInitReportDetailList);
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action2.doGetReportMasterData);
            action.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action2.doGetSerialReportMasterData);
            action.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action2.doInitSerialReportDetailList);
            // The two load buttons each have their own handler.
            this.LoadAuditBill.Click += new EventHandler(action2.doLoadAuditBill);
            this.LoadDraft.Click += new EventHandler(action2.doLoadDraft);
            // VaildataDraft and VaildataSave both call doVaildata, so any difference between draft
            // and save validation has to come from inside that handler, for example from the
            // sender.
            this.VaildataDraft.Click += new EventHandler(action2.doVaildata);
            this.VaildataSave.Click += new EventHandler(action2.doVaildata);
            // Last subscription, for the btnQueryAtype button.
            this.btnQueryAtype.Click += new EventHandler(action2.doQueryAuditAtype);
        }
    }
}
