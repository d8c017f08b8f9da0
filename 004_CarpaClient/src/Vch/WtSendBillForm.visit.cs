/*
 * Connects a bill-entry form to its behaviour object. InitializeAction looks up each named control
 * in the form's layout, storing most in internal fields and keeping hotkeys, grid columns and one
 * report action in locals. It then casts the form's Action to WtSendBillAction and subscribes that
 * object's methods to form, control, hotkey, grid, column and report events. All logic runs in
 * those handlers, which can reach the internal fields from anywhere in the same assembly. Each
 * lookup must come before the subscription that uses it, because subscribing on a null reference
 * throws a NullReferenceException.
 */
namespace CarpaClient.Vch 
{
    #region Generate by Designer 2011/09/29 14:49:40
    public class WtSendBillForm : Galbenia.Windows.Controls.Form
	{
        /// <summary>
        /// These hidden fields get no event handler in this file; they are stored so that code
        /// elsewhere in the assembly can read or write their values through these internal fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField DefaultQty;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        internal Galbenia.Windows.Controls.HiddenField VipCardNo;
        internal Galbenia.Windows.Controls.HiddenField VipCardKl;
        internal Galbenia.Windows.Controls.HiddenField vipcardtypeid;
        internal Galbenia.Windows.Controls.HiddenField GridType;
        internal Galbenia.Windows.Controls.HiddenField PriceTrack;
        internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
        internal Galbenia.Windows.Controls.HiddenField Costing;
        internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        /// <summary>
        /// These four labels and VipCardNote below are assigned in InitializeAction but get no
        /// handlers here, so whatever text they show is set from outside this file.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        internal Galbenia.Windows.Controls.Label VipCardNote;
        /// <summary>
        /// Tax and Discount are header-level number editors, each with its own Change handler
        /// (doChangeBillTax, doChangeBillDiscount). Grid columns xWNumberColumn11 and
        /// xWNumberColumn8 have separate handlers (doTaxChange, doDiscountChange), so a header edit
        /// and a row edit take different paths.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Tax;
        internal Galbenia.Windows.Controls.NumberEdit Discount;
        /// <summary>
        /// PriceType, BillAssistant and pmDropDown are looked up but get no subscriptions in this
        /// file.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit PriceType;
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        /// <summary>
        /// Each menu item from here through DeleteIsQtyZero gets exactly one Click handler in
        /// InitializeAction, and no two items share a handler, so a change to one item's behaviour
        /// goes in its own method on the action.
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem PricetableBtn;
        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem StockPriceInfo;
        internal Galbenia.Windows.Controls.MenuItem StockDistribute;
        internal Galbenia.Windows.Controls.MenuItem VkInof;
        internal Galbenia.Windows.Controls.MenuItem HistoryBj;
        internal Galbenia.Windows.Controls.MenuItem VirtualKcXj;
        internal Galbenia.Windows.Controls.MenuItem ImportBill;
        internal Galbenia.Windows.Controls.MenuItem PriceAdjust;
        internal Galbenia.Windows.Controls.MenuItem ptypeDetail;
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
        /// FlowPanelParent and FlowPanel are layout containers; they are assigned but nothing is
        /// subscribed to them here.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        /// <summary>
        /// Header editors from BillDate down through FreightGetMoney each raise Change. Several of
        /// them (BillDate, BillCode, Department, warehouseoutday, TransCompany and the four freight
        /// controls) share the single handler doDataChange, while the rest have dedicated handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        /// <summary>
        /// warehouseoutday is a DateLimitEdit, not a plain DateEdit like BillDate, but its Change
        /// goes to the same doDataChange handler.
        /// </summary>
        internal Galbenia.Windows.Controls.DateLimitEdit warehouseoutday;
        internal Galbenia.Windows.Controls.TextEdit linkAddr;
        internal Galbenia.Windows.Controls.TextEdit linkMan;
        internal Galbenia.Windows.Controls.TextEdit linkTel;
        /// <summary>
        /// IsNeedTransport gets no handler in this file, unlike FreightGetMoney, the other
        /// CheckBox, whose Change is bound to doDataChange.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox IsNeedTransport;
        internal Galbenia.Windows.Controls.XWSelectorEdit Transport;
        internal Galbenia.Windows.Controls.XWSelectorEdit TransCompany;
        internal Galbenia.Windows.Controls.TextEdit FreightAddr;
        internal Galbenia.Windows.Controls.TextEdit FreightPerson;
        internal Galbenia.Windows.Controls.TextEdit FreightTel;
        internal Galbenia.Windows.Controls.CheckBox FreightGetMoney;
        /// <summary>
        /// pnlList and customPanel are containers looked up by name but not wired to any event
        /// here.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// Grid is the detail grid of the bill. It is the only field whose type comes from
        /// CarpaClient.Controls rather than Galbenia.Windows.Controls. Its columns are not stored
        /// as fields; they are fetched into locals in InitializeAction just long enough to attach
        /// column handlers.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// SerialPanel and SerialPanelRun get no handlers here. Serial loading is driven by
        /// Grid.SelectionChanged and Grid.RowDoubleClick instead.
        /// </summary>
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        /// <summary>
        /// UserCodeOrFullName is looked up but has no subscription. QueryFilter and QueryPtype,
        /// next to it, both route to doMultQueryPtype.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        /// <summary>
        /// auditBill and auditBillProcess go to two different handlers, DoChechBill and
        /// DoChechBillProcess.
        /// </summary>
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        /// <summary>
        /// btnPrint gets no handler here. Report data for printing comes through acReport's
        /// InitDetailList and GetMasterData events, wired in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        /// <summary>
        /// acReport is kept as a field, while the second report action (__reportAction1) exists
        /// only as a local, so after InitializeAction returns only its event subscriptions keep a
        /// link to it.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction acReport;
        /// <summary>
        /// SerialPrint and SerialPrintNum get no handlers in this file; the serial report data
        /// comes from __reportAction1's handlers doGetSerialReportMasterData and
        /// doInitSerialReportDetailList.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        /// <summary>
        /// LoadAuditBill, LoadOrder and LoadDraft each have their own Click handler on the action.
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadOrder;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        /// <summary>
        /// VaildataDraft and VaildataSave are both bound to the same doVaildata method. That method
        /// must therefore tell them apart by the sender argument if draft and save validation
        /// differ.
        /// </summary>
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        /// <summary>
        /// btnQueryAtype and btnQueryTransferAtype share doQueryAuditAtype, so any distinction
        /// between them also rests on the sender.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        internal Galbenia.Windows.Controls.Button btnQueryTransferAtype;
        /// <summary>
        /// btnClose is a CloseButton with no handler here. Close handling goes through the form's
        /// Closing event, bound to doFormClose.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        internal Galbenia.Windows.Controls.Button btnQueryBill;
        /// <summary>
        /// Runs in two phases. First every named control is fetched with GetControl, whose string
        /// argument must match the control's name in the layout. Then the action's methods are
        /// subscribed to events on those controls. The second phase dereferences the results of the
        /// first, so reordering them or renaming a control in only one place makes the subscription
        /// fail.
        /// </summary>
        protected override void InitializeAction()
		{
            // Each lookup is typed by the generic argument, so the type written here must be the
            // control's real type in the layout.
            this.BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.DefaultQty = GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.VipCardNo = GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardNo");
            this.VipCardKl = GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardKl");
            this.vipcardtypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("vipcardtypeid");
            this.GridType = GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.DoubleUnit = GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            this.Costing = GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            this.IfMultiCode = GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            this.PrintOrder = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            // Hotkeys are held only in locals (__hotkey1, __hotkey2, __hotkey3); their Execute
            // events are the only thing kept after this method returns.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            this.Checke = GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.VipCardNote = GetControl<Galbenia.Windows.Controls.Label>("VipCardNote");
            this.Tax = GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
            this.Discount = GetControl<Galbenia.Windows.Controls.NumberEdit>("Discount");
            this.PriceType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
            this.BillAssistant = GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.PricetableBtn = GetControl<Galbenia.Windows.Controls.MenuItem>("PricetableBtn");
            this.StockQtyInTime = GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.StockPriceInfo = GetControl<Galbenia.Windows.Controls.MenuItem>("StockPriceInfo");
            this.StockDistribute = GetControl<Galbenia.Windows.Controls.MenuItem>("StockDistribute");
            this.VkInof = GetControl<Galbenia.Windows.Controls.MenuItem>("VkInof");
            this.HistoryBj = GetControl<Galbenia.Windows.Controls.MenuItem>("HistoryBj");
            this.VirtualKcXj = GetControl<Galbenia.Windows.Controls.MenuItem>("VirtualKcXj");
            this.ImportBill = GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
            this.PriceAdjust = GetControl<Galbenia.Windows.Controls.MenuItem>("PriceAdjust");
            this.ptypeDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ptypeDetail");
            this.modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnImport = GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
            this.btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.RefreashAccountQty = GetControl<Galbenia.Windows.Controls.MenuItem>("RefreashAccountQty");
            this.RefreshVirtualStock = GetControl<Galbenia.Windows.Controls.MenuItem>("RefreshVirtualStock");
            this.DeleteIsQtyZero = GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Btype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Denominated = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            this.Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Department = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Stock = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.Currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
            this.entryCode = GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.warehouseoutday = GetControl<Galbenia.Windows.Controls.DateLimitEdit>("warehouseoutday");
            this.linkAddr = GetControl<Galbenia.Windows.Controls.TextEdit>("linkAddr");
            this.linkMan = GetControl<Galbenia.Windows.Controls.TextEdit>("linkMan");
            this.linkTel = GetControl<Galbenia.Windows.Controls.TextEdit>("linkTel");
            this.IsNeedTransport = GetControl<Galbenia.Windows.Controls.CheckBox>("IsNeedTransport");
            this.Transport = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Transport");
            this.TransCompany = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("TransCompany");
            this.FreightAddr = GetControl<Galbenia.Windows.Controls.TextEdit>("FreightAddr");
            this.FreightPerson = GetControl<Galbenia.Windows.Controls.TextEdit>("FreightPerson");
            this.FreightTel = GetControl<Galbenia.Windows.Controls.TextEdit>("FreightTel");
            this.FreightGetMoney = GetControl<Galbenia.Windows.Controls.CheckBox>("FreightGetMoney");
            this.pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // __hotkey2 and __hotkey3 are fetched between the header controls and the grid, but
            // nothing depends on that order, because each lookup is by name.
            Galbenia.Windows.Controls.Hotkey __hotkey2 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey __hotkey3 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            // Grid is fetched before its columns. The columns are separate named lookups whose
            // names carry the grid's name, and they are stored in locals rather than fields.
            this.Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // Six selector columns follow. Their handlers cover serial display and viewing (column
            // 1), stock (2), cargo info (3), the same doPtypeChange for columns 4 and 5, and
            // doItemChange (6).
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn5 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn6 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            // Two date columns; their Change events go to doProduceDateInfoChange and
            // doValidDateChange respectively.
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            // The single text column is wired only for DoubleClick, to selectUnit.
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            // Fifteen number columns follow, plus one dynamic column between the fourteenth and
            // fifteenth. Each of the first fourteen gets a Change handler; the fifteenth gets only
            // GetDisplayText.
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn7 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn8 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn9 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn10 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn11 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn12 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn13 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn14 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            // xWDynamicColumn1 is the only column whose event uses a custom delegate type,
            // NotifyConfigEventHandler, rather than System.EventHandler.
            Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn15 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            // These fields are fetched after the grid columns but are independent of them.
            this.SerialPanel = GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.UserCodeOrFullName = GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // __reportAction1 is fetched between SerialPrint and SerialPrintNum and kept only as a
            // local, for the serial report subscriptions made later in this method.
            Galbenia.Windows.Controls.ReportAction __reportAction1 = GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrintNum = GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadOrder = GetControl<Galbenia.Windows.Controls.Button>("LoadOrder");
            this.LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnQueryTransferAtype = GetControl<Galbenia.Windows.Controls.Button>("btnQueryTransferAtype");
            this.btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            this.btnQueryBill = GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
            #region 事件生成
                // The explicit cast throws InvalidCastException if the form's Action is not a
                // WtSendBillAction. Every handler below is an instance method of this one object,
                // so all of them share that object's state.
                var action = (WtSendBillAction)Action;
                // The form-level Change is subscribed to doFormChange; Change events of individual
                // controls go to their own handlers below.
                this.Change += new System.EventHandler(action.doFormChange);
                // doFormClose receives a System.ComponentModel.CancelEventArgs, whose Cancel
                // property is the standard way for a handler to ask that closing be stopped.
                this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
                // doLoaded is attached to Loaded rather than called directly, so it runs when the
                // form raises that event, not during InitializeAction.
                this.Loaded += new System.EventHandler(action.doLoaded);
                // __hotkey1 triggers doGridFocus, the only handler here whose name points at
                // moving focus to the grid.
                __hotkey1.Execute += new System.EventHandler(action.doGridFocus);
                // Header Tax and Discount edits go to bill-level handlers, separate from the
                // per-row tax and discount column handlers further down.
                this.Tax.Change += new System.EventHandler(action.doChangeBillTax);
                this.Discount.Change += new System.EventHandler(action.doChangeBillDiscount);
                // PricetableBtn is the one menu item whose handler name does not start with do or
                // Do.
                this.PricetableBtn.Click += new System.EventHandler(action.ShowPriceRule);
                this.StockQtyInTime.Click += new System.EventHandler(action.doStockQtyInTime);
                this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
                this.StockPriceInfo.Click += new System.EventHandler(action.doPmPriceInfo);
                this.StockDistribute.Click += new System.EventHandler(action.doStockDistribute);
                this.VkInof.Click += new System.EventHandler(action.doShowVkInfo);
                this.HistoryBj.Click += new System.EventHandler(action.doHistoryBj);
                this.VirtualKcXj.Click += new System.EventHandler(action.doHistoryKcXj);
                this.ImportBill.Click += new System.EventHandler(action.doImportBill);
                this.PriceAdjust.Click += new System.EventHandler(action.doPriceAdjust);
                this.ptypeDetail.Click += new System.EventHandler(action.DoPtypeDetailClick);
                this.modifyBill.Click += new System.EventHandler(action.doModiBill);
                this.RedWord.Click += new System.EventHandler(action.doRedWord);
                this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
                this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
                this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
                this.btnImport.Click += new System.EventHandler(action.doImport);
                this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
                this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
                this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
                // The next three menu items are wired in the same order they were fetched;
                // RefreshVirtualStock's handler has the same name as the item.
                this.RefreashAccountQty.Click += new System.EventHandler(action.DoRefreashAccountQty);
                this.RefreshVirtualStock.Click += new System.EventHandler(action.RefreshVirtualStock);
                this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
                // doDataChange is the common handler for most header edits and for Grid.Change. It
                // cannot tell which value changed from the event arguments alone (plain
                // EventArgs), only from the sender.
                this.BillDate.Change += new System.EventHandler(action.doDataChange);
                this.BillCode.Change += new System.EventHandler(action.doDataChange);
                // Subsite's Change goes to doStypeChange, whose name does not match the control's
                // name.
                this.Subsite.Change += new System.EventHandler(action.doStypeChange);
                // Btype has two subscriptions: Change and SelectorSelected. Both may run when a
                // value is picked from the selector, depending on how the control raises them.
                this.Btype.Change += new System.EventHandler(action.doBtypeChange);
                this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
                // Denominated reuses doBtypeChange, so whatever Btype's change logic does also
                // runs when Denominated changes.
                this.Denominated.Change += new System.EventHandler(action.doBtypeChange);
                // Employee and Stock have dedicated change handlers (doEtypeChange,
                // doKtypeChange). Department, between them, goes to the shared doDataChange.
                this.Employee.Change += new System.EventHandler(action.doEtypeChange);
                this.Department.Change += new System.EventHandler(action.doDataChange);
                this.Stock.Change += new System.EventHandler(action.doKtypeChange);
                // Currency and ExchangeRate have their own handlers, CurrencyChange and
                // RateChange, neither of which follows the do prefix used by most handlers.
                this.Currency.Change += new System.EventHandler(action.CurrencyChange);
                this.ExchangeRate.Change += new System.EventHandler(action.RateChange);
                // entryCode reacts only to Enter, through DoEntryCodeEnter; it has no Change
                // subscription.
                this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
                // Explain and Comment each pair a Change handler with an EnterPress handler, so
                // typing and confirming with Enter are handled separately.
                this.Explain.Change += new System.EventHandler(action.doExpDataChange);
                this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
                this.Comment.Change += new System.EventHandler(action.doComDataChange);
                this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
                this.warehouseoutday.Change += new System.EventHandler(action.doDataChange);
                // Transport has three subscriptions (Change, EnterPress, SelectorSelected), the
                // most of any header control.
                this.Transport.Change += new System.EventHandler(action.doTransportDataChange);
                this.Transport.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doTransportEnterPress);
                this.Transport.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doTransportSelected);
                this.TransCompany.Change += new System.EventHandler(action.doDataChange);
                this.FreightAddr.Change += new System.EventHandler(action.doDataChange);
                this.FreightPerson.Change += new System.EventHandler(action.doDataChange);
                this.FreightTel.Change += new System.EventHandler(action.doDataChange);
                this.FreightGetMoney.Change += new System.EventHandler(action.doDataChange);
                // __hotkey2 runs doCtrlShiftF2 and __hotkey3 runs doSelectGoodsNumber; the key
                // bindings themselves live with the hotkey controls, not here.
                __hotkey2.Execute += new System.EventHandler(action.doCtrlShiftF2);
                __hotkey3.Execute += new System.EventHandler(action.doSelectGoodsNumber);
                // doNewRecord receives DataGridNewRecordEventArgs when the grid creates a row.
                this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
                this.Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
                // doGridCellBeginEdit receives DataGridCellBeginEditEventArgs before a cell enters
                // editing.
                this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
                // Row double-click goes to doDisplayRowSerial, separate from the per-column
                // DoubleClick handlers below.
                this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
                // SelectionBeforeChanged and SelectionChanged bracket a change of the current row.
                // doSelectionBeforeChanged is bound to the first and doLoadSerial to the second.
                this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
                this.Grid.Change += new System.EventHandler(action.doDataChange);
                // doLoadSerial runs after the selected row changes, so any serial data it loads
                // follows the newly current row.
                this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
                
                    // xWSelectorColumn1 has three subscriptions. ShortcutPress and DoubleClick
                    // both go to doViewOutSerial even though they carry different argument types,
                    // SelectorShortcutPressEventArgs and SelectorDoubleClickEventArgs.
                    __卍Grid卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
                
                    __卍Grid卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
                
                    // Binding one method name to two different delegate types compiles only if
                    // doViewOutSerial is overloaded or takes a parameter type both argument
                    // classes convert to.
                    __卍Grid卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
                
                    // Column handlers from here on receive ColumnChangeEventArgs, unlike the
                    // header controls' plain EventArgs.
                    __卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
                
                    __卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCargoInfoChange);
                
                    // Columns 4 and 5 share doPtypeChange, so one change routine covers both
                    // columns.
                    __卍Grid卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
                
                    __卍Grid卍xWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
                
                    // doItemChange is bound only to xWSelectorColumn6.
                    __卍Grid卍xWSelectorColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
                
                    // Date column Change events take ColumnChangeEventArgs like the number
                    // columns.
                    __卍Grid卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateInfoChange);
                
                    __卍Grid卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doValidDateChange);
                
                    // selectUnit is attached to DoubleClick with plain EventHandler, not a
                    // column-specific argument type.
                    __卍Grid卍textColumn1.DoubleClick += new System.EventHandler(action.selectUnit);
                
                    // xWNumberColumn1 has both a DoubleClick (doQtyDblClick) and a Change
                    // (doMQtyChange) handler.
                    __卍Grid卍xWNumberColumn1.DoubleClick += new System.EventHandler(action.doQtyDblClick);
                
                    // doMQtyChange on column 1 and doQtyChange on column 4 are separate handlers,
                    // so edits to these two quantity-related columns take different paths.
                    __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
                
                    // Price and total columns each have their own Change handler. Column 2 goes to
                    // doCurmSalePriceChange and column 3 to doNSaleTotalChange.
                    __卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
                
                    __卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
                
                    // xWNumberColumn4 pairs Change (doQtyChange) with DoubleClick
                    // (InputBasicNumber), like column 1.
                    __卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
                
                    // InputBasicNumber is one of the few column handlers without the do prefix.
                    __卍Grid卍xWNumberColumn4.DoubleClick += new System.EventHandler(action.InputBasicNumber);
                
                    __卍Grid卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
                
                    __卍Grid卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
                
                    __卍Grid卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
                
                    // Columns 8 through 14 cover discount, discounted price, total, tax, tax
                    // price, tax money and tax total, each with its own handler.
                    __卍Grid卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
                
                    __卍Grid卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
                
                    __卍Grid卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
                
                    // doTaxChange (column 11) is separate from the header Tax handler
                    // doChangeBillTax.
                    __卍Grid卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
                
                    __卍Grid卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
                
                    __卍Grid卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
                
                    __卍Grid卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
                
                    // SaleBillAction_BeforeNotifyConfig uses the custom NotifyConfigEventHandler
                    // delegate, so its signature follows that delegate rather than
                    // EventHandler<T>.
                    __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
                
                    // xWNumberColumn15 has only a display-text handler. Like xWSelectorColumn1's
                    // doGetSNDisplayText, doNoReferPriceText controls what text the cell shows.
                    __卍Grid卍xWNumberColumn15.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoReferPriceText);
                
                // QueryFilter's EnterPress and QueryPtype's Click both go to doMultQueryPtype, so
                // pressing Enter in the filter and clicking the button start the same query
                // routine.
                this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
                // As with doViewOutSerial, doMultQueryPtype is bound to two delegate types
                // (EnterPress arguments and plain EventArgs).
                this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
                // The two audit buttons are the only buttons in this block whose handlers are
                // spelled DoChechBill and DoChechBillProcess.
                this.auditBill.Click += new System.EventHandler(action.DoChechBill);
                this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
                // acReport asks the action for detail rows through InitDetailList and for header
                // data through GetMasterData.
                this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
                this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
                
                    // __reportAction1 uses its own pair of handlers (doGetSerialReportMasterData,
                    // doInitSerialReportDetailList), so serial printing and bill printing supply
                    // report data separately.
                    __reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
                
                    __reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
                
                // The three load buttons each map to a distinct handler.
                this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
                this.LoadOrder.Click += new System.EventHandler(action.doLoadOrder);
                this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
                // Both validation buttons share doVaildata.
                this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
                this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
                // Both account query buttons share doQueryAuditAtype.
                this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
                this.btnQueryTransferAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
                // btnQueryBill is the last subscription. It goes to doQueryBill, a handler used by
                // no other control in this method.
                this.btnQueryBill.Click += new System.EventHandler(action.doQueryBill);
            #endregion
        }
    }
    #endregion
}
