/*
 * Connects a form that has header editors, an editable grid, menu items, twenty hotkeys and two
 * report actions to one InnerInStockTranAction object. InitializeAction works in two phases.
 * First, every control is fetched by its layout name into a field or a local. Then this.Action is
 * cast, and each event is subscribed to a handler on that action. The lookups therefore always
 * finish before any subscription is made. All behaviour lives in the action, which is the state
 * that every handler shares. Several sources share one handler, and many fetched fields get no
 * handler in this class.
 */
using Galbenia.Windows.Controls;
using System;
using CarpaClient.Controls;
using System.ComponentModel;
using System.Windows;
namespace CarpaClient.Stock
{
    /// <summary>
    /// The cast in InitializeAction fixes the partner action type. A layout paired with an action
    /// of any other class fails at that cast, before any event is attached.
    /// </summary>
    public class InnerInStockTranForm : Form
    {
        /// <summary>
        /// The hidden fields from BillType down to FromBillnumberId are only fetched. None of them
        /// gets an event handler here. They are internal, so any code in the assembly, the action
        /// included, can read or set them.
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
        internal HiddenField FromBillnumberId;
        /// <summary>
        /// These four text labels are fetched but not wired to any event.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        /// <summary>
        /// VipCardNote, PriceType, BillAssistant and pmDropDown get no handler here. Only the menu
        /// items listed under them are wired.
        /// </summary>
        internal Label VipCardNote;
        internal DropDownEdit PriceType;
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        /// <summary>
        /// Each menu item from StockQtyInTime to DeleteIsQtyZero has exactly one Click handler, and
        /// no two items share one. Changing one of these handlers therefore affects only its own
        /// item on this form.
        /// </summary>
        internal MenuItem StockQtyInTime;
        internal MenuItem ShowHeadDetail;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem ImportBill;
        internal MenuItem btnExplain;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem DeleteIsQtyZero;
        /// <summary>
        /// FlowPanelParent and FlowPanel are containers that are fetched and given no events.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        /// <summary>
        /// Every header editor from BillDate to StockInDeadline gets at least one handler, except
        /// ExchangeRate.
        /// </summary>
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Department;
        /// <summary>
        /// StockIn and StockOut both report to doKtypeChangeNew, so that one method sees edits to
        /// either field.
        /// </summary>
        internal XWSelectorEdit StockIn;
        internal XWSelectorEdit StockOut;
        internal DropDownEdit Currency;
        /// <summary>
        /// ExchangeRate is fetched without a Change handler, unlike Currency just above it.
        /// </summary>
        internal TextEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal TextEdit entryCode;
        internal DateLimitEdit StockInDeadline;
        /// <summary>
        /// pnlList and customPanel are containers, and neither gets a handler.
        /// </summary>
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// The grid is kept as a field. Its columns are held only in locals inside
        /// InitializeAction, because they are used just to attach handlers.
        /// </summary>
        internal FXGrid Grid;
        /// <summary>
        /// SerialPanel and SerialPanelRun are fetched but get no events in this class.
        /// </summary>
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        /// <summary>
        /// UserCodeOrFullName has no handler. QueryFilter and QueryPtype are wired to the same
        /// method further down.
        /// </summary>
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        /// <summary>
        /// auditBill and auditBillProcess go to different handlers. The audit hotkey uses a third
        /// one, doAuditBill.
        /// </summary>
        internal Button auditBill;
        internal Button auditBillProcess;
        /// <summary>
        /// Each print button is paired with a ReportAction field. The buttons themselves get no
        /// handler here; report data is supplied through the ReportAction events subscribed at the
        /// end of InitializeAction.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction printAction;
        internal XWPrintButton SerialPrint;
        internal ReportAction printSerialAction;
        /// <summary>
        /// SerialPrintNum is fetched without any event.
        /// </summary>
        internal DropDownEdit SerialPrintNum;
        /// <summary>
        /// LoadAuditBill and LoadDraft have their own handlers. VaildataDraft and VaildataSave
        /// share doVaildata.
        /// </summary>
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        /// <summary>
        /// btnClose gets no Click handler here. The form's closing is observed through the Closing
        /// subscription instead.
        /// </summary>
        internal CloseButton btnClose;
        /// <summary>
        /// DebuggerNonUserCode marks this method as non-user code, so a debugger with Just My Code
        /// enabled steps over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // The string passed to GetControl is the only link between a field and its layout
            // control. Renaming a control in the layout means changing the matching string here as
            // well.
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.DefaultQty = this.GetControl<HiddenField>("DefaultQty");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = this.GetControl<HiddenField>("hdnMngSerial");
            this.GridType = this.GetControl<HiddenField>("GridType");
            this.PriceTrack = this.GetControl<HiddenField>("PriceTrack");
            this.DoubleUnit = this.GetControl<HiddenField>("DoubleUnit");
            this.Costing = this.GetControl<HiddenField>("Costing");
            this.IfMultiCode = this.GetControl<HiddenField>("IfMultiCode");
            this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            this.FromBillnumberId = this.GetControl<HiddenField>("FromBillnumberId");
            // The lookups follow the same pattern throughout: the field name, the requested
            // control type and the layout name are kept identical for each control.
            this.Checke = this.GetControl<TextLabel>("Checke");
            this.UpdateE = this.GetControl<TextLabel>("UpdateE");
            this.Checker = this.GetControl<TextLabel>("Checker");
            this.Tallyer = this.GetControl<TextLabel>("Tallyer");
            this.VipCardNote = this.GetControl<Label>("VipCardNote");
            this.PriceType = this.GetControl<DropDownEdit>("PriceType");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            this.StockQtyInTime = this.GetControl<MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<MenuItem>("modifyBill");
            this.RedWord = this.GetControl<MenuItem>("RedWord");
            this.ImportBill = this.GetControl<MenuItem>("ImportBill");
            this.btnExplain = this.GetControl<MenuItem>("btnExplain");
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
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.StockIn = this.GetControl<XWSelectorEdit>("StockIn");
            this.StockOut = this.GetControl<XWSelectorEdit>("StockOut");
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<TextEdit>("ExchangeRate");
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.entryCode = this.GetControl<TextEdit>("entryCode");
            this.StockInDeadline = this.GetControl<DateLimitEdit>("StockInDeadline");
            this.pnlList = this.GetControl<VPanel>("pnlList");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            // Each local pairs one numbered hotkey name with the handler attached to it further
            // down. The mapping from hotkey number to handler is decided by these lines together
            // with the matching Execute subscriptions.
            Hotkey ssFocusHotkey = this.GetControl<Hotkey>("__hotkey1");
            Hotkey pjtmHotkey = this.GetControl<Hotkey>("__hotkey2");
            Hotkey gridFocusHotkey = this.GetControl<Hotkey>("__hotkey3");
            Hotkey auditBillHotkey = this.GetControl<Hotkey>("__hotkey4");
            Hotkey tmdhHotkey = this.GetControl<Hotkey>("__hotkey5");
            // __hotkey6 is a second key bound to doPjtm, the same handler as __hotkey2. Both keys
            // therefore run identical code unless the handler checks the sender.
            Hotkey pjtmHotkey2 = this.GetControl<Hotkey>("__hotkey6");
            Hotkey bdmlHotkey = this.GetControl<Hotkey>("__hotkey7");
            Hotkey jgckHotkey = this.GetControl<Hotkey>("__hotkey8");
            Hotkey xyedHotkey = this.GetControl<Hotkey>("__hotkey9");
            Hotkey jgtzHotkey = this.GetControl<Hotkey>("__hotkey10");
            Hotkey pjxqHotkey = this.GetControl<Hotkey>("__hotkey11");
            Hotkey tmhdHotkey = this.GetControl<Hotkey>("__hotkey12");
            Hotkey kcfbHotkey = this.GetControl<Hotkey>("__hotkey13");
            Hotkey tmdyHotkey = this.GetControl<Hotkey>("__hotkey14");
            Hotkey jjfxHotkey = this.GetControl<Hotkey>("__hotkey15");
            Hotkey xnkcxjHotkey = this.GetControl<Hotkey>("__hotkey16");
            Hotkey lsxsqkHotkey = this.GetControl<Hotkey>("__hotkey17");
            Hotkey lsbjHotkey = this.GetControl<Hotkey>("__hotkey18");
            // __hotkey19 and __hotkey20 are the last hotkeys. They go to doKlFocus and doSelPrice,
            // and no other source uses those handlers.
            Hotkey klFocusHotkey = this.GetControl<Hotkey>("__hotkey19");
            Hotkey selPriceHotkey = this.GetControl<Hotkey>("__hotkey20");
            // The grid field is assigned before its columns are fetched, and the grid's own events
            // are subscribed separately from the column events.
            this.Grid = this.GetControl<FXGrid>("Grid");
            // Grid columns are looked up by name like any other control. These locals exist only
            // for the column subscriptions below.
            XWSelectorColumn selectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn selectorColumn2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn selectorColumn3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWSelectorColumn selectorColumn4 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            XWSelectorColumn selectorColumn5 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            DateColumn dateColumn1 = this.GetControl<DateColumn>("__卍Grid卍dateColumn1");
            DateColumn dateColumn2 = this.GetControl<DateColumn>("__卍Grid卍dateColumn2");
            TextColumn textColumn1 = this.GetControl<TextColumn>("__卍Grid卍textColumn1");
            // Seven number columns follow. Each gets a Change handler, and some also get
            // DoubleClick or GetDisplayText handlers.
            XWNumberColumn numberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn numberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn numberColumn3 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWNumberColumn numberColumn4 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            XWNumberColumn numberColumn5 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            XWNumberColumn numberColumn6 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            XWNumberColumn numberColumn7 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            // selectorColumn6 receives only a GetDisplayText handler and no Change handler, unlike
            // selectorColumn1 to selectorColumn5.
            XWSelectorColumn selectorColumn6 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            XWDynamicColumn dynamicColumn1 = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            // The lookups resume for controls outside the grid. This group ends with btnClose,
            // after which every control this method uses has been fetched.
            this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
            this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Button>("QueryPtype");
            this.auditBill = this.GetControl<Button>("auditBill");
            this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printAction = this.GetControl<ReportAction>("printAction");
            this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
            this.printSerialAction = this.GetControl<ReportAction>("printSerialAction");
            this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
            this.btnClose = this.GetControl<CloseButton>("btnClose");
            // Phase two begins here. The cast throws InvalidCastException if Action holds any
            // other type, so this form and InnerInStockTranAction must stay paired.
            InnerInStockTranAction action = (InnerInStockTranAction)this.Action;
            // The form-level Change goes to doFormChange, which is separate from the doDataChange
            // handler shared by several fields and the grid.
            this.Change += new System.EventHandler(action.doFormChange);
            // doFormClose receives CancelEventArgs. Its Cancel flag is the standard way for a
            // handler to ask that the close be stopped.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            // The thirteen menu-item subscriptions follow in the same order as the field
            // declarations, one handler per item.
            this.StockQtyInTime.Click += new System.EventHandler(action.doStockInTimeQty);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.ImportBill.Click += new System.EventHandler(action.doImportBill);
            this.btnExplain.Click += new System.EventHandler(action.doBtnExplain);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
            this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
            // doDataChange is shared by BillDate, BillCode, Department, StockInDeadline and
            // Grid.Change. Editing that method changes what all five sources do.
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            // Employee and Subsite each have their own change handler rather than doDataChange.
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            this.StockIn.Change += new System.EventHandler(action.doKtypeChangeNew);
            this.StockOut.Change += new System.EventHandler(action.doKtypeChangeNew);
            // Currency is the only header editor wired to CurrencyChange.
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            // Explain and Comment each get a Change handler and a separate EnterPress handler.
            // Typing a value and pressing Enter therefore run different methods for each editor.
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            // entryCode reacts only to Enter. Plain edits to it raise no handler from this form.
            this.entryCode.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.StockInDeadline.Change += new System.EventHandler(action.doDataChange);
            // Each hotkey's Execute gets one handler. Only doPjtm is reached from two keys.
            ssFocusHotkey.Execute += new System.EventHandler(action.doSsFocus);
            pjtmHotkey.Execute += new System.EventHandler(action.doPjtm);
            gridFocusHotkey.Execute += new System.EventHandler(action.doGridFocus);
            auditBillHotkey.Execute += new System.EventHandler(action.doAuditBill);
            tmdhHotkey.Execute += new System.EventHandler(action.doTmdh);
            // This is the second doPjtm subscription, fed by __hotkey6.
            pjtmHotkey2.Execute += new System.EventHandler(action.doPjtm);
            bdmlHotkey.Execute += new System.EventHandler(action.doBdMl);
            jgckHotkey.Execute += new System.EventHandler(action.doJgck);
            xyedHotkey.Execute += new System.EventHandler(action.doXyed);
            jgtzHotkey.Execute += new System.EventHandler(action.doJgtz);
            pjxqHotkey.Execute += new System.EventHandler(action.doPjxq);
            tmhdHotkey.Execute += new System.EventHandler(action.doTmhd);
            kcfbHotkey.Execute += new System.EventHandler(action.doKcfb);
            tmdyHotkey.Execute += new System.EventHandler(action.doTmdy);
            jjfxHotkey.Execute += new System.EventHandler(action.doJjfx);
            xnkcxjHotkey.Execute += new System.EventHandler(action.doXnkcxj);
            lsxsqkHotkey.Execute += new System.EventHandler(action.doLsxsqk);
            lsbjHotkey.Execute += new System.EventHandler(action.doLsbj);
            klFocusHotkey.Execute += new System.EventHandler(action.doKlFocus);
            selPriceHotkey.Execute += new System.EventHandler(action.doSelPrice);
            // Six grid-level events are wired, each to a different handler. The grid's Change is
            // the only one that also feeds doDataChange.
            this.Grid.NewRecord += new System.EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            // SelectionBeforeChanged and SelectionChanged give the action one call before a
            // selection change and one after it, handled by separate methods.
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChangedTwo);
            this.Grid.Change += new System.EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            // The first two selector columns use distinct handlers, doGridStockChange and
            // doGridInStockChange.
            selectorColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doGridStockChange);
            selectorColumn2.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doGridInStockChange);
            // selectorColumn3 and selectorColumn4 share doPtypeChange, so a change to either
            // column runs the same code.
            selectorColumn3.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            selectorColumn4.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            selectorColumn5.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doItemChangeForOnlyCargo);
            // Both date columns report to doProduceDateOrValidDateEnter.
            dateColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
            dateColumn2.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
            // Double-clicks are wired on textColumn1, to selectUnit, and on numberColumn1, to
            // doQtyDblClick. No other column reacts to double-clicks.
            textColumn1.DoubleClick += new System.EventHandler(action.selectUnit);
            numberColumn1.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            numberColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doMQtyChange);
            // doNoCostDisplayText supplies display text for numberColumn2, numberColumn4 and
            // numberColumn7. Each of these also has its own Change handler, so what is shown and
            // what happens on edit are handled by separate methods.
            numberColumn2.GetDisplayText += new System.EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            numberColumn2.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            numberColumn3.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            numberColumn4.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doPriceChange);
            numberColumn4.GetDisplayText += new System.EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // numberColumn5 and numberColumn6 have only Change handlers: doUnitRateChange and
            // doNQtyChange.
            numberColumn5.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doUnitRateChange);
            numberColumn6.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
            numberColumn7.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doTotalChange);
            numberColumn7.GetDisplayText += new System.EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // doGetSNDisplayText controls only what selectorColumn6 shows.
            selectorColumn6.GetDisplayText += new System.EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            // This subscription uses the NotifyConfigEventHandler delegate type rather than a
            // generic EventHandler, so the handler's signature must match that delegate.
            dynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // Pressing Enter in QueryFilter and clicking QueryPtype both call doMultQueryPtype, so
            // the two actions behave alike.
            this.QueryFilter.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
            // The two audit buttons call DoChechBill and DoChechBillProcess respectively.
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            // printAction is given three callbacks: master data, detail list and report style.
            this.printAction.GetMasterData += new System.EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.printAction.InitDetailList += new System.EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.printAction.InitReportStyle += new System.EventHandler<ReportInitStyleEventArgs>(action.DoInitReportStyle);
            // printSerialAction is given master data and detail list callbacks only; no
            // InitReportStyle handler is attached to it.
            this.printSerialAction.GetMasterData += new System.EventHandler<ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            this.printSerialAction.InitDetailList += new System.EventHandler<ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            // LoadAuditBill and LoadDraft each call their own load handler.
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            // Both validation buttons call doVaildata, so any difference between draft and save
            // must be decided inside that handler.
            this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
            // btnQueryAtype is the last subscription. After it, every control this method wires
            // has its handler attached.
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
        }
    }
}
