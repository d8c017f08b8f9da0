/*
 * Binds a bill form's named controls to typed fields and routes their events to one
 * AllotBillAction instance. InitializeAction first resolves each control by name through
 * GetControl. Most controls are stored in internal fields, while the hotkeys, the grid columns and
 * one report action are kept only as locals. It then casts the form's Action to AllotBillAction
 * and subscribes that object's methods to form, menu, header, hotkey, grid, column and button
 * events. The form holds no behaviour of its own: every reaction to input runs in the action.
 */
using CarpaClient.Controls;using System;using System.Collections;using System.Collections.Generic;using System.Linq;using System.Windows.Controls;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch { 
/// <summary>
/// Action, Change, Closing, Loaded and GetControl are not declared here, so they come from the base
/// Form. This class adds only the control fields and the wiring between those controls and the
/// action's methods.
/// </summary>
public class AllotBillForm:Galbenia.Windows.Controls.Form{
    /// <summary>
    /// None of the HiddenField fields gets an event handler in InitializeAction. They are only
    /// looked up, so whatever they carry is read or written through these fields from outside that
    /// method.
    /// </summary>
    internal Galbenia.Windows.Controls.HiddenField BillType;
    internal Galbenia.Windows.Controls.HiddenField DefaultQty;
    internal Galbenia.Windows.Controls.HiddenField BillNumberId;
    internal Galbenia.Windows.Controls.HiddenField CheckIndex;
    internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
    internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
    internal Galbenia.Windows.Controls.HiddenField GridType;
    internal Galbenia.Windows.Controls.HiddenField PriceTrack;
    internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
    internal Galbenia.Windows.Controls.HiddenField Costing;
    internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
    internal Galbenia.Windows.Controls.HiddenField PrintOrder;
    internal Galbenia.Windows.Controls.HiddenField PrintDraft;
    internal Galbenia.Windows.Controls.HiddenField UserConfig;
    internal Galbenia.Windows.Controls.HiddenField UseCostPrice;
    internal Galbenia.Windows.Controls.HiddenField IfUsePAllotCostprice;
    internal Galbenia.Windows.Controls.HiddenField IfUsePrice;
    internal Galbenia.Windows.Controls.HiddenField Draft;
    internal Galbenia.Windows.Controls.HiddenField FromBillNumberID;
    /// <summary>
    /// The four TextLabel fields and VipCardNote below are looked up but never wired to a handler
    /// in this file.
    /// </summary>
    internal Galbenia.Windows.Controls.TextLabel Checke;
    internal Galbenia.Windows.Controls.TextLabel UpdateE;
    internal Galbenia.Windows.Controls.TextLabel Checker;
    internal Galbenia.Windows.Controls.TextLabel Tallyer;
    internal Galbenia.Windows.Controls.Label VipCardNote;
    /// <summary>
    /// PriceType gets no handler here. CaclPrice, the button below it, has its Click routed to
    /// doCaclPrice.
    /// </summary>
    internal Galbenia.Windows.Controls.DropDownEdit PriceType;
    internal Galbenia.Windows.Controls.Button CaclPrice;
    /// <summary>
    /// BillAssistant and pmDropDown are only looked up. Each of the sixteen menu items from
    /// StockQtyInTime to DeleteIsQtyZero gets its own Click handler, and no two of them share a
    /// method.
    /// </summary>
    internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
    internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
    internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
    internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
    internal Galbenia.Windows.Controls.MenuItem ImportBill;
    internal Galbenia.Windows.Controls.MenuItem btnExplain;
    internal Galbenia.Windows.Controls.MenuItem modifyBill;
    internal Galbenia.Windows.Controls.MenuItem RedWord;
    internal Galbenia.Windows.Controls.MenuItem btnBillLog;
    internal Galbenia.Windows.Controls.MenuItem btnUpFile;
    internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
    internal Galbenia.Windows.Controls.MenuItem btnImport;
    internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
    internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
    internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
    internal Galbenia.Windows.Controls.MenuItem RefreashAccountQty;
    internal Galbenia.Windows.Controls.MenuItem RefreshVirtualStock;
    internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
    /// <summary>
    /// FlowPanelParent and FlowPanel are panels with nothing attached to them here.
    /// </summary>
    internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
    internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
    /// <summary>
    /// Among the header editors, BillDate, BillCode and Department share doDataChange. Employee,
    /// Subsite, StockOut and StockIn each have a dedicated Change handler, so a selection in one of
    /// them can run logic the plain date and code fields do not.
    /// </summary>
    internal Galbenia.Windows.Controls.DateEdit BillDate;
    internal Galbenia.Windows.Controls.TextEdit BillCode;
    internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
    internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
    internal Galbenia.Windows.Controls.XWSelectorEdit Department;
    internal Galbenia.Windows.Controls.XWSelectorEdit StockOut;
    internal Galbenia.Windows.Controls.XWSelectorEdit StockIn;
    /// <summary>
    /// IsUseCarGo's Change goes to doIsUseCarGo, whereas IsNeedTransport, also a CheckBox, gets no
    /// handler in this file.
    /// </summary>
    internal Galbenia.Windows.Controls.CheckBox IsUseCarGo;
    /// <summary>
    /// Currency's Change is routed to CurrencyChange, but ExchangeRate has no handler here. Any
    /// link between the two has to come from inside the action.
    /// </summary>
    internal Galbenia.Windows.Controls.DropDownEdit Currency;
    internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
    /// <summary>
    /// Explain and Comment each take two handlers, one for Change and one for EnterPress, so a
    /// value change and an Enter key press reach different methods.
    /// </summary>
    internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
    internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
    /// <summary>
    /// entryCode reacts only to EnterPress, through DoEntryCodeEnter. It has no Change handler, so
    /// edits reach the action only when Enter is pressed.
    /// </summary>
    internal Galbenia.Windows.Controls.TextEdit entryCode;
    internal Galbenia.Windows.Controls.DateLimitEdit warehouseoutday;
    /// <summary>
    /// linkAddr, linkMan and linkTel are looked up with no handler attached.
    /// </summary>
    internal Galbenia.Windows.Controls.TextEdit linkAddr;
    internal Galbenia.Windows.Controls.TextEdit linkMan;
    internal Galbenia.Windows.Controls.TextEdit linkTel;
    internal Galbenia.Windows.Controls.CheckBox IsNeedTransport;
    internal Galbenia.Windows.Controls.DateLimitEdit StockInDeadline;
    /// <summary>
    /// The five TextEdit fields uf1 to uf5 get no handlers in this file.
    /// </summary>
    internal Galbenia.Windows.Controls.TextEdit uf1;
    internal Galbenia.Windows.Controls.TextEdit uf2;
    internal Galbenia.Windows.Controls.TextEdit uf3;
    internal Galbenia.Windows.Controls.TextEdit uf4;
    internal Galbenia.Windows.Controls.TextEdit uf5;
    /// <summary>
    /// pnlList and customPanel are panels with no wiring here.
    /// </summary>
    internal Galbenia.Windows.Controls.VPanel pnlList;
    internal Galbenia.Windows.Controls.VPanel customPanel;
    /// <summary>
    /// Grid is the one control typed as CarpaClient.Controls.FXGrid. Its own events and those of
    /// its eighteen looked-up columns make up most of the wiring below.
    /// </summary>
    internal CarpaClient.Controls.FXGrid Grid;
    /// <summary>
    /// SerialPanel and SerialPanelRun are only looked up, and no handler is attached to either of
    /// them in this file.
    /// </summary>
    internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
    internal Galbenia.Windows.Controls.Run SerialPanelRun;
    /// <summary>
    /// UserCodeOrFullName has no handler. QueryFilter's EnterPress and QueryPtype's Click share
    /// doMultQueryPtype, so pressing Enter in the filter and clicking the button run the same
    /// method.
    /// </summary>
    internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
    internal Galbenia.Windows.Controls.TextEdit QueryFilter;
    internal Galbenia.Windows.Controls.Button QueryPtype;
    /// <summary>
    /// auditBill's Click goes to DoChechBill and auditBillProcess's Click goes to
    /// DoChechBillProcess. hotkey4 uses doAuditBill, a third, separate method.
    /// </summary>
    internal Galbenia.Windows.Controls.Button auditBill;
    /// <summary>
    /// btnPrint and SerialPrint are print buttons with no handler attached here. The report data
    /// comes through the GetMasterData and InitDetailList events of acReport and the local
    /// billReport.
    /// </summary>
    internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
    internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
    internal Galbenia.Windows.Controls.ReportAction acReport;
    internal Galbenia.Windows.Controls.Button auditBillProcess;
    /// <summary>
    /// SerialPrintNum gets no handler in this file.
    /// </summary>
    internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
    /// <summary>
    /// The three load buttons LoadAuditBill, LoadAllotApplyBill and LoadDraft each get a separate
    /// Click handler.
    /// </summary>
    internal Galbenia.Windows.Controls.Button LoadAuditBill;
    internal Galbenia.Windows.Controls.Button LoadAllotApplyBill;
    internal Galbenia.Windows.Controls.Button LoadDraft;
    /// <summary>
    /// VaildataDraft and VaildataSave are both wired to the same doVaildata method. Nothing in this
    /// file tells the two clicks apart beyond the sender passed with the event.
    /// </summary>
    internal Galbenia.Windows.Controls.Button VaildataDraft;
    internal Galbenia.Windows.Controls.Button VaildataSave;
    internal Galbenia.Windows.Controls.Button btnQueryAtype;
    /// <summary>
    /// btnClose gets no handler here; the form-level Closing event is wired to doFormClose instead.
    /// </summary>
    internal Galbenia.Windows.Controls.CloseButton btnClose;

    /// <summary>
    /// Resolves every control through GetControl by the string it is given, then attaches
    /// AllotBillAction methods to their events. DebuggerNonUserCode makes the debugger treat the
    /// body as non-user code and step over it. Each += adds one more subscription, so running this
    /// method a second time would invoke every handler twice per event. The lookup key is the
    /// string argument, not the field name, even though the two coincide for every field.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    protected override void InitializeAction() {
        // The lookups read no field and depend on no earlier lookup, so their order among
        // themselves does not matter. All of them must finish before the subscriptions, because
        // every += below dereferences a field or local set here.
        BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
        DefaultQty = GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
        BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
        CheckIndex = GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
        hdnGridReadOnly = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
        hdnMngSerial = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
        GridType = GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
        PriceTrack = GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
        DoubleUnit = GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
        Costing = GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
        IfMultiCode = GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
        PrintOrder = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
        PrintDraft = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
        this.UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
        UseCostPrice = GetControl<Galbenia.Windows.Controls.HiddenField>("UseCostPrice");
        IfUsePAllotCostprice = GetControl<Galbenia.Windows.Controls.HiddenField>("IfUsePAllotCostprice");
        IfUsePrice = GetControl<Galbenia.Windows.Controls.HiddenField>("IfUsePrice");
        Draft = GetControl<Galbenia.Windows.Controls.HiddenField>("Draft");
        FromBillNumberID = GetControl<Galbenia.Windows.Controls.HiddenField>("FromBillNumberID");
        Checke = GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
        UpdateE = GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
        Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
        Tallyer = GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
        VipCardNote = GetControl<Galbenia.Windows.Controls.Label>("VipCardNote");
        PriceType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
        CaclPrice = GetControl<Galbenia.Windows.Controls.Button>("CaclPrice");
        BillAssistant = GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
        pmDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
        StockQtyInTime = GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
        ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
        ImportBill = GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
        btnExplain = GetControl<Galbenia.Windows.Controls.MenuItem>("btnExplain");
        modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
        RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
        btnBillLog = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
        btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
        btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
        btnImport = GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
        btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
        btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
        btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
        RefreashAccountQty = GetControl<Galbenia.Windows.Controls.MenuItem>("RefreashAccountQty");
        RefreshVirtualStock = GetControl<Galbenia.Windows.Controls.MenuItem>("RefreshVirtualStock");
        DeleteIsQtyZero = GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
        FlowPanelParent = GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
        FlowPanel = GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
        BillDate = GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
        BillCode = GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
        Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
        Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
        Department = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
        StockOut = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
        StockIn = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
        IsUseCarGo = GetControl<Galbenia.Windows.Controls.CheckBox>("IsUseCarGo");
        Currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
        ExchangeRate = GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
        Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
        Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
        entryCode = GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
        warehouseoutday = GetControl<Galbenia.Windows.Controls.DateLimitEdit>("warehouseoutday");
        linkAddr = GetControl<Galbenia.Windows.Controls.TextEdit>("linkAddr");
        linkMan = GetControl<Galbenia.Windows.Controls.TextEdit>("linkMan");
        linkTel = GetControl<Galbenia.Windows.Controls.TextEdit>("linkTel");
        IsNeedTransport = GetControl<Galbenia.Windows.Controls.CheckBox>("IsNeedTransport");
        StockInDeadline = GetControl<Galbenia.Windows.Controls.DateLimitEdit>("StockInDeadline");
        uf1 = GetControl<Galbenia.Windows.Controls.TextEdit>("uf1");
        uf2 = GetControl<Galbenia.Windows.Controls.TextEdit>("uf2");
        uf3 = GetControl<Galbenia.Windows.Controls.TextEdit>("uf3");
        uf4 = GetControl<Galbenia.Windows.Controls.TextEdit>("uf4");
        uf5 = GetControl<Galbenia.Windows.Controls.TextEdit>("uf5");
        pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
        customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
        // The twenty-one hotkeys stay in local variables. Once this method returns, nothing in
        // this class holds them, and they act only through the Execute handlers attached below.
        Galbenia.Windows.Controls.Hotkey hotkey1 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
        Galbenia.Windows.Controls.Hotkey hotkey2 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
        Galbenia.Windows.Controls.Hotkey hotkey3 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
        Galbenia.Windows.Controls.Hotkey hotkey4 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
        Galbenia.Windows.Controls.Hotkey hotkey5 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
        Galbenia.Windows.Controls.Hotkey hotkey6 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
        Galbenia.Windows.Controls.Hotkey hotkey7 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey7");
        Galbenia.Windows.Controls.Hotkey hotkey8 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey8");
        Galbenia.Windows.Controls.Hotkey hotkey9 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey9");
        Galbenia.Windows.Controls.Hotkey hotkey10 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey10");
        Galbenia.Windows.Controls.Hotkey hotkey11 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey11");
        Galbenia.Windows.Controls.Hotkey hotkey12 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey12");
        Galbenia.Windows.Controls.Hotkey hotkey13 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey13");
        Galbenia.Windows.Controls.Hotkey hotkey14 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey14");
        Galbenia.Windows.Controls.Hotkey hotkey15 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey15");
        Galbenia.Windows.Controls.Hotkey hotkey16 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey16");
        Galbenia.Windows.Controls.Hotkey hotkey17 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey17");
        Galbenia.Windows.Controls.Hotkey hotkey18 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey18");
        Galbenia.Windows.Controls.Hotkey hotkey19 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey19");
        Galbenia.Windows.Controls.Hotkey hotkey20 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey20");
        Galbenia.Windows.Controls.Hotkey hotkey21 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey21");
        Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
        // Like the hotkeys, the grid columns are held only as locals. The local names
        // serialColumn, ptypeColumn and so on exist only to make the wiring below readable; the
        // control names come from the strings.
        Galbenia.Windows.Controls.XWSelectorColumn serialColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
        Galbenia.Windows.Controls.XWSelectorColumn subsiteStockColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
        Galbenia.Windows.Controls.XWSelectorColumn inStockColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
        Galbenia.Windows.Controls.XWSelectorColumn cargoColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
        Galbenia.Windows.Controls.XWSelectorColumn ptypeColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
        Galbenia.Windows.Controls.XWSelectorColumn ptypeSecondColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
        Galbenia.Windows.Controls.XWSelectorColumn itemColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn7");
        Galbenia.Windows.Controls.DateColumn produceDateColumn = GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
        Galbenia.Windows.Controls.DateColumn validDateColumn = GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
        // dynamicColumn is the only column with a BeforeNotifyConfig handler, and it is wired to
        // SaleBillAction_BeforeNotifyConfig.
        Galbenia.Windows.Controls.XWDynamicColumn dynamicColumn = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
        Galbenia.Windows.Controls.TextColumn unitColumn = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
        Galbenia.Windows.Controls.XWNumberColumn mainQtyColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
        Galbenia.Windows.Controls.XWNumberColumn qtyColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
        Galbenia.Windows.Controls.XWNumberColumn unitRateColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
        Galbenia.Windows.Controls.XWNumberColumn nQtyColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
        Galbenia.Windows.Controls.XWNumberColumn priceColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
        Galbenia.Windows.Controls.XWNumberColumn totalColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
        Galbenia.Windows.Controls.RowDeleteColumn rowDeleteColumn = GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
        SerialPanel = GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
        SerialPanelRun = GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
        UserCodeOrFullName = GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
        QueryFilter = GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
        QueryPtype = GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
        auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
        btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
        // billReport is kept only as a local, unlike acReport, which is a field. The two report
        // actions are given separate master-data and detail-list handlers below.
        Galbenia.Windows.Controls.ReportAction billReport = GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
        SerialPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
        acReport = GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
        auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
        SerialPrintNum = GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
        LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
        LoadAllotApplyBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAllotApplyBill");
        LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
        VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
        VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
        btnQueryAtype = GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
        btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

        // The direct cast throws InvalidCastException if Action is of any other type. Because it
        // runs after all lookups, such a failure leaves every field set but no handler attached.
        AllotBillAction action = (AllotBillAction)Action;
        // Change, Closing and Loaded on the form itself each go to a distinct action method.
        Change += action.doFormChange;
        Closing += action.doFormClose;
        Loaded += action.doFormLoaded;
        CaclPrice.Click += action.doCaclPrice;
        StockQtyInTime.Click += action.doStockInTimeQty;
        ShowHeadDetail.Click += action.doShowHeadDetail;
        ImportBill.Click += action.doImportBill;
        btnExplain.Click += action.doBtnExplain;
        modifyBill.Click += action.doModiBill;
        RedWord.Click += action.doRedWord;
        btnBillLog.Click += action.dobtnBillLog;
        btnUpFile.Click += action.DoUpFile;
        btnPrintRecord.Click += action.dobtnPrintRecord;
        btnImport.Click += action.doImport;
        btnAddPrintCount.Click += action.doAddPrintCount;
        btnBillCustom.Click += action.doBillCustom;
        btnSendMessage.Click += action.doSendMessage;
        RefreashAccountQty.Click += action.DoRefreashAccountQty;
        RefreshVirtualStock.Click += action.RefreshVirtualStock;
        DeleteIsQtyZero.Click += action.DoDeleteIsQtyZero;
        // doDataChange is shared by six sources: BillDate, BillCode, Department, warehouseoutday,
        // StockInDeadline and Grid.Change. A change to that method affects all six, and it is
        // reached from controls of several different types.
        BillDate.Change += action.doDataChange;
        BillCode.Change += action.doDataChange;
        Employee.Change += action.doEtypeChange;
        Subsite.Change += action.doStypeChange;
        Department.Change += action.doDataChange;
        // StockOut uses doKtypeChangeNew and StockIn uses doAllotStockInChange, so the two stock
        // selectors run different handlers.
        StockOut.Change += action.doKtypeChangeNew;
        StockIn.Change += action.doAllotStockInChange;
        IsUseCarGo.Change += action.doIsUseCarGo;
        Currency.Change += action.CurrencyChange;
        Explain.Change += action.doExpDataChange;
        Explain.EnterPress += action.doExpEnterPress;
        Comment.Change += action.doComDataChange;
        Comment.EnterPress += action.doComEnterPress;
        entryCode.EnterPress += action.DoEntryCodeEnter;
        warehouseoutday.Change += action.doDataChange;
        StockInDeadline.Change += action.doDataChange;
        // Hotkeys call action methods directly. hotkey2 and hotkey6 share doPjtm, and each of the
        // other nineteen hotkeys has a method of its own.
        hotkey1.Execute += action.doSsFocus;
        hotkey2.Execute += action.doPjtm;
        hotkey3.Execute += action.doGridFocus;
        // doAuditBill, run by this hotkey, is a different method from DoChechBill, which handles
        // the auditBill button.
        hotkey4.Execute += action.doAuditBill;
        hotkey5.Execute += action.doTmdh;
        hotkey6.Execute += action.doPjtm;
        hotkey7.Execute += action.doBdMl;
        hotkey8.Execute += action.doJgck;
        hotkey9.Execute += action.doXyed;
        hotkey10.Execute += action.doJgtz;
        hotkey11.Execute += action.doPjxq;
        hotkey12.Execute += action.doTmhd;
        hotkey13.Execute += action.doKcfb;
        hotkey14.Execute += action.doTmdy;
        hotkey15.Execute += action.doJjfx;
        hotkey16.Execute += action.doXnkcxj;
        hotkey17.Execute += action.doLsxsqk;
        hotkey18.Execute += action.doLsbj;
        hotkey19.Execute += action.doKlFocus;
        hotkey20.Execute += action.doSelPrice;
        hotkey21.Execute += action.doSelectGoodsNumber;
        // The grid wires seven events: CellRendering, NewRecord, CellBeginEdit, RowDoubleClick,
        // SelectionBeforeChanged, Change and SelectionChanged. Only Change shares its handler,
        // doDataChange, with other controls.
        Grid.CellRendering += action.doCellRendering;
        Grid.NewRecord += action.doNewRecord;
        Grid.CellBeginEdit += action.doGridCellBeginEdit;
        Grid.RowDoubleClick += action.doDisplayRowSerial;
        // SelectionBeforeChanged and SelectionChanged go to different methods,
        // doSelectionBeforeChangedTwo and doLoadSerial, so work tied to each event stays in its
        // own handler.
        Grid.SelectionBeforeChanged += action.doSelectionBeforeChangedTwo;
        Grid.Change += action.doDataChange;
        Grid.SelectionChanged += action.doLoadSerial;
        // serialColumn routes both ShortcutPress and DoubleClick to doViewOutSerial, so the
        // shortcut and the double click take the same path. Its displayed text comes from
        // doGetSNDisplayText.
        serialColumn.ShortcutPress += action.doViewOutSerial;
        serialColumn.GetDisplayText += action.doGetSNDisplayText;
        serialColumn.DoubleClick += action.doViewOutSerial;
        // subsiteStockColumn, inStockColumn and cargoColumn each have a dedicated Change handler.
        subsiteStockColumn.Change += action.doGridStypeStockChange;
        inStockColumn.Change += action.doGridInStockChange;
        cargoColumn.Change += action.DoCargoInfoChange;
        // ptypeColumn and ptypeSecondColumn share doPtypeChange, so either column's edit runs the
        // same logic.
        ptypeColumn.Change += action.doPtypeChange;
        ptypeSecondColumn.Change += action.doPtypeChange;
        itemColumn.Change += action.doItemChange;
        produceDateColumn.Change += action.doProduceDateInfoChange;
        validDateColumn.Change += action.doValidDateChange;
        dynamicColumn.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
        // unitColumn reacts only to DoubleClick, through selectUnit, and has no Change handler
        // here.
        unitColumn.DoubleClick += action.selectUnit;
        // mainQtyColumn and qtyColumn share doQtyDblClick for double clicks but keep separate
        // Change handlers, doMQtyChange and doQtyChange.
        mainQtyColumn.DoubleClick += action.doQtyDblClick;
        mainQtyColumn.Change += action.doMQtyChange;
        qtyColumn.DoubleClick += action.doQtyDblClick;
        qtyColumn.Change += action.doQtyChange;
        // unitRateColumn and nQtyColumn each have their own Change handler.
        unitRateColumn.Change += action.doUnitRateChange;
        nQtyColumn.Change += action.doNQtyChange;
        // priceColumn and totalColumn share doNoCostDisplayText for their displayed text while
        // keeping separate Change handlers, doPriceChange and doTotalChange.
        priceColumn.GetDisplayText += action.doNoCostDisplayText;
        priceColumn.Change += action.doPriceChange;
        totalColumn.GetDisplayText += action.doNoCostDisplayText;
        totalColumn.Change += action.doTotalChange;
        // rowDeleteColumn's Click goes to onRowDelete.
        rowDeleteColumn.Click += action.onRowDelete;
        QueryFilter.EnterPress += action.doMultQueryPtype;
        QueryPtype.Click += action.doMultQueryPtype;
        auditBill.Click += action.DoChechBill;
        // billReport takes its data from doGetReportMasterData and doInitReportDetailListSelf,
        // while acReport uses doGetSerialReportMasterData and doInitSerialReportDetailList.
        billReport.GetMasterData += action.doGetReportMasterData;
        billReport.InitDetailList += action.doInitReportDetailListSelf;
        acReport.GetMasterData += action.doGetSerialReportMasterData;
        acReport.InitDetailList += action.doInitSerialReportDetailList;
        auditBillProcess.Click += action.DoChechBillProcess;
        // Each load button is bound to its own method: doLoadAuditBill, doLoadAllotApplyBill and
        // doLoadDraft.
        LoadAuditBill.Click += action.doLoadAuditBill;
        LoadAllotApplyBill.Click += action.doLoadAllotApplyBill;
        LoadDraft.Click += action.doLoadDraft;
        VaildataDraft.Click += action.doVaildata;
        VaildataSave.Click += action.doVaildata;
        // btnQueryAtype is the last subscription, routed to doQueryAuditAtype.
        btnQueryAtype.Click += action.doQueryAuditAtype;
    }

    /// <summary>
    /// The constructor does no setup. The fields stay null until InitializeAction runs, and this
    /// class never calls that method itself.
    /// </summary>
    public AllotBillForm() {
    }
}
}
