/*
 * Binds the named controls of a bill form to typed fields and sends their events to handler
 * methods on the form's WtBackBillAction. InitializeAction first looks up each control by a string
 * key through GetControl. Most controls are kept as internal fields. Two hotkeys, the grid's
 * columns and a second report action are kept only as locals, used to attach handlers. The method
 * then casts the form's Action to WtBackBillAction and subscribes that one object's methods to
 * form, editor, menu, grid, column, report and button events. The class has no logic beyond this
 * wiring, so every behaviour change belongs in the action.
 */
using System;
using System.ComponentModel;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Defines no handlers of its own and works only when its Action is a WtBackBillAction. Adding
    /// a control here takes three steps: a field, a lookup in InitializeAction, and a subscription
    /// if the control must react to anything.
    /// </summary>
    public class WtBackBillForm : Form
    {
        /// <summary>
        /// Each field from here to btnClose starts null and is assigned only in InitializeAction.
        /// The key used for each lookup matches the field name exactly, so BillType is read with
        /// "BillType". Code that reads a field before that method runs gets null.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField VipCardNo;
        internal HiddenField VipCardKl;
        internal HiddenField vipcardtypeid;
        internal HiddenField GridType;
        internal HiddenField PriceTrack;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        /// <summary>
        /// These four labels, VipCardNote and PriceType are fetched but get no event handler in
        /// this class. Tax and Discount below are the only header number editors whose Change is
        /// subscribed.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        internal Label VipCardNote;
        internal NumberEdit Tax;
        internal NumberEdit Discount;
        internal DropDownEdit PriceType;
        /// <summary>
        /// BillAssistant and pmDropDown are fetched but never subscribed here. Each menu item that
        /// follows gets its own Click handler instead.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem PricetableBtn;
        internal MenuItem StockPriceInfo;
        internal MenuItem ImportBill;
        internal MenuItem PriceAdjust;
        internal MenuItem ShowHeadDetail;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem DeleteIsQtyZero;
        /// <summary>
        /// FlowPanelParent, FlowPanel, pnlList and customPanel are containers that get no handlers
        /// here. Being internal, they can still be read by other code in the assembly.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Stock;
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        internal TextEdit entryCode;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal DateLimitEdit StockInDeadline;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// The grid comes from CarpaClient.Controls rather than Galbenia.Windows.Controls. Its
        /// columns are fetched in InitializeAction only as locals, so no field holds them
        /// afterwards.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        internal Button auditBillProcess;
        /// <summary>
        /// btnPrint, SerialPrint and SerialPrintNum get no subscriptions here. Report events are
        /// attached to acReport and to a local report action instead.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        internal DropDownEdit SerialPrintNum;
        internal Button LoadSendBill;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        internal Button btnQueryTransferAtype;
        internal Button btnQueryBill;
        /// <summary>
        /// btnClose is fetched but gets no handler in this class.
        /// </summary>
        internal CloseButton btnClose;
        /// <summary>
        /// The attribute marks the method as non-user code, so a debugger with Just My Code
        /// stepping passes over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // All lookups must finish before any subscription, because each += below reads a field
            // assigned here. If a subscription moved above its lookup, it would read a null field
            // and throw NullReferenceException.
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.DefaultQty = this.GetControl<HiddenField>("DefaultQty");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = this.GetControl<HiddenField>("hdnMngSerial");
            this.VipCardNo = this.GetControl<HiddenField>("VipCardNo");
            this.VipCardKl = this.GetControl<HiddenField>("VipCardKl");
            this.vipcardtypeid = this.GetControl<HiddenField>("vipcardtypeid");
            this.GridType = this.GetControl<HiddenField>("GridType");
            this.PriceTrack = this.GetControl<HiddenField>("PriceTrack");
            this.DoubleUnit = this.GetControl<HiddenField>("DoubleUnit");
            this.Costing = this.GetControl<HiddenField>("Costing");
            this.IfMultiCode = this.GetControl<HiddenField>("IfMultiCode");
            this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            // The hotkey is held only in this local. Its Execute event is wired to doGridFocus
            // later, and nothing else can reach it through a field.
            Hotkey hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            this.Checke = this.GetControl<TextLabel>("Checke");
            this.UpdateE = this.GetControl<TextLabel>("UpdateE");
            this.Checker = this.GetControl<TextLabel>("Checker");
            this.Tallyer = this.GetControl<TextLabel>("Tallyer");
            this.VipCardNote = this.GetControl<Label>("VipCardNote");
            this.Tax = this.GetControl<NumberEdit>("Tax");
            this.Discount = this.GetControl<NumberEdit>("Discount");
            this.PriceType = this.GetControl<DropDownEdit>("PriceType");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            this.PricetableBtn = this.GetControl<MenuItem>("PricetableBtn");
            this.StockPriceInfo = this.GetControl<MenuItem>("StockPriceInfo");
            this.ImportBill = this.GetControl<MenuItem>("ImportBill");
            this.PriceAdjust = this.GetControl<MenuItem>("PriceAdjust");
            this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<MenuItem>("modifyBill");
            this.RedWord = this.GetControl<MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
            this.DeleteIsQtyZero = this.GetControl<MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.Btype = this.GetControl<XWSelectorEdit>("Btype");
            this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.Stock = this.GetControl<XWSelectorEdit>("Stock");
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
            this.entryCode = this.GetControl<TextEdit>("entryCode");
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.StockInDeadline = this.GetControl<DateLimitEdit>("StockInDeadline");
            this.pnlList = this.GetControl<VPanel>("pnlList");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            // The second hotkey is also local only, and its Execute event goes to doCtrlShiftF2.
            Hotkey hotkey2 = this.GetControl<Hotkey>("__hotkey2");
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // Column locals are numbered after their keys, so selectorColumn3 comes from the key
            // ending in xWSelectorColumn3. numberColumn19 is fetched after dynamicColumn1, which
            // is the order its key appears. Column handlers below are attached by these local
            // names, so renaming a key means checking which subscription it feeds.
            XWSelectorColumn selectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn selectorColumn2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn selectorColumn3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWSelectorColumn selectorColumn4 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            XWSelectorColumn selectorColumn5 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            TextColumn textColumn1 = this.GetControl<TextColumn>("__卍Grid卍textColumn1");
            DateColumn dateColumn1 = this.GetControl<DateColumn>("__卍Grid卍dateColumn1");
            DateColumn dateColumn2 = this.GetControl<DateColumn>("__卍Grid卍dateColumn2");
            TextColumn textColumn2 = this.GetControl<TextColumn>("__卍Grid卍textColumn2");
            XWNumberColumn numberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn numberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn numberColumn3 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWNumberColumn numberColumn4 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            XWNumberColumn numberColumn5 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            XWNumberColumn numberColumn6 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            XWNumberColumn numberColumn7 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            XWNumberColumn numberColumn8 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            XWNumberColumn numberColumn9 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            XWNumberColumn numberColumn10 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            XWNumberColumn numberColumn11 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            XWNumberColumn numberColumn12 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            XWNumberColumn numberColumn13 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            XWNumberColumn numberColumn14 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            XWNumberColumn numberColumn15 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            XWNumberColumn numberColumn16 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            XWNumberColumn numberColumn17 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn17");
            XWNumberColumn numberColumn18 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn18");
            XWDynamicColumn dynamicColumn1 = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            XWNumberColumn numberColumn19 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn19");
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
            // This report action is kept only as a local. Its two events are later routed to
            // serial-specific handlers, separate from those on acReport.
            ReportAction reportAction1 = this.GetControl<ReportAction>("__reportAction1");
            this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
            this.LoadSendBill = this.GetControl<Button>("LoadSendBill");
            this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
            this.btnQueryTransferAtype = this.GetControl<Button>("btnQueryTransferAtype");
            this.btnQueryBill = this.GetControl<Button>("btnQueryBill");
            this.btnClose = this.GetControl<CloseButton>("btnClose");
            // One action instance receives every event, so all handlers can share whatever state
            // that object keeps. If Action is some other type, the explicit cast throws
            // InvalidCastException and no handler below is attached.
            WtBackBillAction action = ((WtBackBillAction)(this.Action));
            // Each += adds one more delegate. If this method ran twice on the same form, every
            // event would call its handler twice.
            base.Change += new System.EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
            base.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            base.Loaded += new System.EventHandler(action.doLoaded);
            hotkey1.Execute += new System.EventHandler(action.doGridFocus);
            // Both header fields have their own Change handlers, apart from the grid-level tax and
            // discount columns wired further down.
            this.Tax.Change += new System.EventHandler(action.doChangeBillTax);
            this.Discount.Change += new System.EventHandler(action.doChangeBillDiscount);
            // No menu item shares a handler with another, so each Click maps to exactly one action
            // method.
            this.PricetableBtn.Click += new System.EventHandler(action.ShowPriceRule);
            this.StockPriceInfo.Click += new System.EventHandler(action.doPmPriceInfo);
            this.ImportBill.Click += new System.EventHandler(action.doImportBill);
            this.PriceAdjust.Click += new System.EventHandler(action.doPriceAdjust);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
            this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
            // doDataChange is shared by BillDate, BillCode, Department, StockInDeadline and the
            // grid's Change. Inside it, only the sender tells which of these raised the event.
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            // Subsite goes to doStypeChange. Btype and Denominated share doBtypeChange, but only
            // Btype also raises SelectorSelected to doBtypeSelectorSelected.
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Btype.Change += new System.EventHandler(action.doBtypeChange);
            this.Btype.SelectorSelected += new EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
            this.Denominated.Change += new System.EventHandler(action.doBtypeChange);
            // Employee and Stock each have their own change handler, doEtypeChange and
            // doKtypeChange, unlike Department, which falls into doDataChange.
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            this.Stock.Change += new System.EventHandler(action.doKtypeChange);
            // Currency and ExchangeRate use separate handlers, so a change in either one reaches
            // the action through a different method.
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            this.ExchangeRate.Change += new System.EventHandler(action.RateChange);
            // entryCode reacts only when Enter is pressed. Typing in it raises no subscribed
            // Change here.
            this.entryCode.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            // Explain and Comment each get a Change handler and a separate EnterPress handler, and
            // neither pair is shared with the other.
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            this.StockInDeadline.Change += new System.EventHandler(action.doDataChange);
            hotkey2.Execute += new System.EventHandler(action.doCtrlShiftF2);
            // Of the grid's events, SelectionBeforeChanged goes to doSelectionBeforeChanged and
            // SelectionChanged goes to doLoadSerial. RowDoubleClick goes to doDisplayRowSerial.
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.Grid.NewRecord += new EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.Grid.Change += new System.EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            // selectorColumn1 sends both its shortcut key and its double-click to doViewOutSerial.
            // Its displayed text comes from doGetSNDisplayText.
            selectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            selectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            selectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            // selectorColumn3 and selectorColumn4 share doPtypeChange. selectorColumn2 and
            // selectorColumn5 each have their own change handler.
            selectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            selectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            selectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            selectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            // The two text columns react only to DoubleClick and use different handlers:
            // doChangeUnit for textColumn1 and selectUnit for textColumn2.
            textColumn1.DoubleClick += new System.EventHandler(action.doChangeUnit);
            // Both date columns share one change handler, so doProduceDateOrValidDateEnter must
            // tell them apart from its arguments.
            dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
            dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
            textColumn2.DoubleClick += new System.EventHandler(action.selectUnit);
            // numberColumn1 and numberColumn4 are the only number columns with a DoubleClick
            // handler.
            numberColumn1.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            numberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            // doNoCostDisplayText handles GetDisplayText for 13 number columns: 2, 3, 5, 9, 10 and
            // 12 through 19. Columns 15 through 19 have only that handler. Columns 1, 4, 6, 7, 8
            // and 11 get no display-text handler.
            numberColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            numberColumn3.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
            numberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            numberColumn4.DoubleClick += new System.EventHandler(action.InputBasicNumber);
            numberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
            // Columns 6, 7 and 8 react only to Change, each through its own handler.
            numberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            numberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            numberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
            numberColumn9.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            numberColumn10.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
            // numberColumn11 has only a change handler, doTaxChange, and no display-text override.
            numberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
            numberColumn12.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            numberColumn13.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            numberColumn14.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
            numberColumn15.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn16.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn17.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn18.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // dynamicColumn1 is the only column subscribed to BeforeNotifyConfig. It uses the
            // NotifyConfigEventHandler delegate type rather than a generic EventHandler.
            dynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            numberColumn19.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // Pressing Enter in QueryFilter and clicking QueryPtype both call doMultQueryPtype, so
            // the two routes run the same handler.
            this.QueryFilter.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
            // The two audit buttons use separate handlers, DoChechBill and DoChechBillProcess.
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            // acReport's detail-list and master-data events go to the general report handlers. The
            // same two events on reportAction1 go to the serial report handlers instead.
            this.acReport.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            reportAction1.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            reportAction1.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            // Each of the three load buttons has its own handler.
            this.LoadSendBill.Click += new System.EventHandler(action.doOldBill);
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave share doVaildata, so that handler can tell the two
            // buttons apart only from its sender.
            this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
            // btnQueryAtype and btnQueryTransferAtype share doQueryAuditAtype, and again only the
            // sender separates them.
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
            this.btnQueryTransferAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
            // This is the last subscription. Fields such as btnClose, btnPrint, SerialPrint,
            // SerialPrintNum and UserCodeOrFullName get no handler in this method.
            this.btnQueryBill.Click += new System.EventHandler(action.doQueryBill);
        }
    }
}
