/*
 * Binds the named controls of a borrow-bill form to typed fields and routes their events to a
 * BorrowBillAction, which holds the handlers. InitializeAction looks up each control by its string
 * name with GetControl<T>, casts the form's Action to BorrowBillAction, and then subscribes the
 * handlers. The lookups must come before the subscriptions, because each += dereferences the field
 * or local that was just filled. Hotkeys, grid columns and the second report action stay as
 * locals, because the form only needs them long enough to attach their events.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Each control field is internal, so other types in the same assembly can reach it. The fields
    /// are assigned only in InitializeAction, so they hold null until that method has run.
    /// </summary>
    public class BorrowBillForm : Form
    {
        #region 隐藏字段

        /// <summary>
        /// Hidden values that travel with the form. InitializeAction only looks these up and
        /// attaches no event handler to any of them.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField GridType;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        #endregion

        #region 页头中元素
        /// <summary>
        /// Header labels, filled by lookup. InitializeAction gives them no events.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel Checker;
        internal TextLabel UpdateE;
        internal Label VipCardNote;

        /// <summary>
        /// BillAssistant gets no handler of its own here. The handlers are attached to the menu
        /// items listed below it.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnUpFile;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem DeleteIsQtyZero;
        internal MenuItem ShowHeadDetail;

        //表头
        #region
        internal VPanel FlowPanelParent;
        /// <summary>
        /// Header editors. BillDate, BillCode and Department all feed doDataChange, while Subsite,
        /// Btype, Employee, Stock and Currency each get a dedicated handler.
        /// </summary>
        internal FlowPanel FlowPanel;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Stock;
        internal DropDownEdit Currency;
        internal TextEdit ExchangeRate;
        
        #endregion

        //表体
        #region
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// Detail grid. Its row, cell and selection events, and the events of several of its
        /// columns, are all routed to the action.
        /// </summary>
        internal FXGrid Grid;
        
        #endregion

        //表尾
        #region
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        #endregion

        //序列号
        #region
        internal ExpandablePageControl SerialPanel;
        /// <summary>
        /// Controls for viewing and printing serial numbers. The detail list reaches them through
        /// Grid.SelectionChanged and RowDoubleClick.
        /// </summary>
        internal Run SerialPanelRun;
        internal DropDownEdit UserCodeOrFullName;
        
        /// <summary>
        /// The filter box and the button here trigger the same query handler, doMultQueryPtype.
        /// </summary>
        internal TextEdit QueryFilter;
        internal Button QueryPtype;

        internal Button auditBill;
        internal Button auditBillProcess;

        /// <summary>
        /// Two print buttons sit beside two report actions. acReport is kept as a field, while the
        /// serial report action is only fetched as a local inside InitializeAction.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        internal DropDownEdit SerialPrintNum;

        #endregion

        #region 草稿|审核|校验
        /// <summary>
        /// The draft and audit loaders, plus two validation buttons that share a single handler.
        /// </summary>
        internal Button LoadDraft;
        internal Button LoadAuditBill;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        #endregion

        internal CloseButton btnClose;


        #endregion

        #region actionClass

        /// <summary>
        /// DebuggerNonUserCode makes the debugger treat this method as non-user code, so stepping
        /// skips over it by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
	        // Each lookup key must match the control name in the form layout exactly. If a control
	        // is renamed, the string here has to change with it. If a lookup gives back null, the
	        // later += on that control throws a NullReferenceException.
	        this.BillType = this.GetControl<HiddenField>("BillType");
	        this.DefaultQty = this.GetControl<HiddenField>("DefaultQty");
	        this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
	        this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
	        this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
	        this.hdnMngSerial = this.GetControl<HiddenField>("hdnMngSerial");
	        this.GridType = this.GetControl<HiddenField>("GridType");
	        this.DoubleUnit = this.GetControl<HiddenField>("DoubleUnit");
	        this.Costing = this.GetControl<HiddenField>("Costing");
	        this.IfMultiCode = this.GetControl<HiddenField>("IfMultiCode");
	        this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
	        this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
	        this.UserConfig = this.GetControl<HiddenField>("UserConfig");
	        this.Checke = this.GetControl<TextLabel>("Checke");
	        this.Checker = this.GetControl<TextLabel>("Checker");
	        this.UpdateE = this.GetControl<TextLabel>("UpdateE");
	        this.VipCardNote = this.GetControl<Label>("VipCardNote");
	        this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
	        this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
	        this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
	        this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
	        this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
	        this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
	        this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
	        this.modifyBill = this.GetControl<MenuItem>("modifyBill");
	        this.RedWord = this.GetControl<MenuItem>("RedWord");
	        this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
	        this.DeleteIsQtyZero = this.GetControl<MenuItem>("DeleteIsQtyZero");
	        this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
	        this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
	        this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
	        this.BillDate = this.GetControl<DateEdit>("BillDate");
	        this.BillCode = this.GetControl<TextEdit>("BillCode");
	        this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
	        this.Btype = this.GetControl<XWSelectorEdit>("Btype");
	        this.Employee = this.GetControl<XWSelectorEdit>("Employee");
	        this.Department = this.GetControl<XWSelectorEdit>("Department");
	        this.Stock = this.GetControl<XWSelectorEdit>("Stock");
	        this.Currency = this.GetControl<DropDownEdit>("Currency");
	        this.ExchangeRate = this.GetControl<TextEdit>("ExchangeRate");
	        this.Explain = this.GetControl<XWSelectorEdit>("Explain");
	        this.Comment = this.GetControl<XWSelectorEdit>("Comment");
	        this.pnlList = this.GetControl<VPanel>("pnlList");
	        this.customPanel = this.GetControl<VPanel>("customPanel");
	        // The hotkeys are only needed to attach their Execute handlers further down, so they
	        // stay local.
	        Hotkey __hotkey1 = this.GetControl<Hotkey>("__hotkey1");
	        Hotkey __hotkey2 = this.GetControl<Hotkey>("__hotkey2");
	        this.Grid = this.GetControl<FXGrid>("Grid");
	        // The column locals follow the layout's naming scheme and are used as given. Their
	        // order matters for the wiring below: selector columns 1 and 2 share doPtypeChange,
	        // the three number columns go to three different handlers, and selector column 3 only
	        // supplies display text.
	        XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
	        XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
	        XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
	        XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
	        XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
	        XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
	        XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
	        this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
	        this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
	        this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
	        this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
	        this.QueryPtype = this.GetControl<Button>("QueryPtype");
	        this.auditBill = this.GetControl<Button>("auditBill");
	        this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
	        this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
	        this.acReport = this.GetControl<ReportAction>("acReport");
	        this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
	        // A second report action, separate from acReport. It gets its own pair of data
	        // handlers for the serial report.
	        ReportAction __reportAction1 = this.GetControl<ReportAction>("__reportAction1");
	        this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
	        this.LoadDraft = this.GetControl<Button>("LoadDraft");
	        this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
	        this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
	        this.VaildataSave = this.GetControl<Button>("VaildataSave");
	        this.btnClose = this.GetControl<CloseButton>("btnClose");
	        // This cast throws InvalidCastException if the form's Action is of any other type.
	        // Every subscription below depends on it, so it must stay after the lookups and before
	        // the first +=.
	        CarpaClient.Vch.BorrowBillAction thisAction = ((CarpaClient.Vch.BorrowBillAction)(this.Action));
            // Form-level events. Closing passes a CancelEventArgs, so doFormClose can set Cancel
            // to keep the form open.
            this.Change += new EventHandler(thisAction.doFormChange);
            this.Closing += new EventHandler<CancelEventArgs>(thisAction.doFormClose);
            // Each assistant menu item gets its own Click handler.
            this.btnPrintRecord.Click += new EventHandler(thisAction.dobtnPrintRecord);
            this.btnUpFile.Click += new EventHandler(thisAction.DoUpFile);
            this.btnAddPrintCount.Click += new EventHandler(thisAction.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(thisAction.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(thisAction.doSendMessage);
            this.modifyBill.Click += new EventHandler(thisAction.doModiBill);
            this.RedWord.Click += new EventHandler(thisAction.doRedWord);
            this.btnBillLog.Click += new EventHandler(thisAction.dobtnBillLog);
            this.DeleteIsQtyZero.Click += new EventHandler(thisAction.DoDeleteIsQtyZero);
            this.ShowHeadDetail.Click += new EventHandler(thisAction.doShowHeadDetail);
            // Date, code and department edits all end in the generic doDataChange. Grid.Change
            // goes there too, so header and detail edits share one change path.
            this.BillDate.Change += new EventHandler(thisAction.doDataChange);
            this.BillCode.Change += new EventHandler(thisAction.doDataChange);
            // These header selectors need their own handlers, unlike the plain fields above.
            this.Subsite.Change += new EventHandler(thisAction.doStypeChange);
            this.Btype.Change += new EventHandler(thisAction.doBtypeChange);
            this.Employee.Change += new EventHandler(thisAction.doEtypeChange);
            this.Department.Change += new EventHandler(thisAction.doDataChange);
            this.Stock.Change += new EventHandler(thisAction.doKtypeChange);
            this.Currency.Change += new EventHandler(thisAction.CurrencyChange);
            // Explain and Comment each have a Change handler and an EnterPress handler. The Enter
            // handlers receive EnterPressEventArgs rather than plain EventArgs.
            this.Explain.Change += new EventHandler(thisAction.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(thisAction.doExpEnterPress);
            this.Comment.Change += new EventHandler(thisAction.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(thisAction.doComEnterPress);
            // Keyboard shortcuts run through the two Hotkey controls fetched above.
            __hotkey1.Execute += new EventHandler(thisAction.doCtrlShiftF2);
            __hotkey2.Execute += new EventHandler(thisAction.doCtrlG);
            // Grid wiring. SelectionBeforeChanged fires on doSelectionBeforeChanged before the
            // selection moves, and SelectionChanged then calls doLoadSerial for the newly selected
            // row. A double-click on a row calls doDisplayRowSerial.
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(thisAction.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(thisAction.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new EventHandler(thisAction.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new EventHandler(thisAction.doSelectionBeforeChanged);
            this.Grid.Change += new EventHandler(thisAction.doDataChange);
            this.Grid.SelectionChanged += new EventHandler(thisAction.doLoadSerial);
            // Both selector columns go to the same handler, so doPtypeChange has to use the
            // ColumnChangeEventArgs to tell which column changed.
            __卍Grid卍xWSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(thisAction.doPtypeChange);
            __卍Grid卍xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(thisAction.doPtypeChange);
            // Each number column has its own change handler: doQtyChange, doUnitRateChange and
            // doNQtyChange.
            __卍Grid卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(thisAction.doQtyChange);
            __卍Grid卍xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(thisAction.doUnitRateChange);
            __卍Grid卍xWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(thisAction.doNQtyChange);
            // The third selector column only supplies the text it displays, through
            // doGetSNDisplayText. No change handler is attached to it.
            __卍Grid卍xWSelectorColumn3.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(thisAction.doGetSNDisplayText);
            // The dynamic column's configuration hook is handled by
            // SaleBillAction_BeforeNotifyConfig, which is defined on BorrowBillAction.
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(thisAction.SaleBillAction_BeforeNotifyConfig);
            // Pressing Enter in QueryFilter and clicking QueryPtype run the same handler. Its
            // signature takes EventArgs, so it accepts the EnterPressEventArgs too.
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(thisAction.doMultQueryPtype);
            this.QueryPtype.Click += new EventHandler(thisAction.doMultQueryPtype);
            // The two audit buttons use separate handlers, DoChechBill and DoChechBillProcess.
            this.auditBill.Click += new EventHandler(thisAction.DoChechBill);
            this.auditBillProcess.Click += new EventHandler(thisAction.DoChechBillProcess);
            // acReport draws its detail list and master data from the main report handlers.
            this.acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(thisAction.doInitReportDetailList);
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(thisAction.doGetReportMasterData);
            // The serial report action uses its own master-data and detail-list handlers instead
            // of acReport's.
            __reportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(thisAction.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(thisAction.doInitSerialReportDetailList);
            // Both validation buttons share doVaildata. If they are meant to act differently, the
            // handler can only tell them apart through its sender argument.
            this.LoadDraft.Click += new EventHandler(thisAction.doLoadDraft);
            this.LoadAuditBill.Click += new EventHandler(thisAction.doLoadAuditBill);
            this.VaildataDraft.Click += new EventHandler(thisAction.doVaildata);
            this.VaildataSave.Click += new EventHandler(thisAction.doVaildata);
        }
        

        #endregion
    }
}
