/*
 * Looks up every control of a two-grid bill screen by its string key and stores each one in a
 * typed field or a local. It then casts the form's Action to BuyGoodsExchangeBillAction and
 * attaches that object's methods to the controls' events. The outgoing grid GridOut and the
 * incoming grid GridIn share most of their handlers but differ in a few bindings. All lookups run
 * before any subscription, so every field is set before a handler is attached. Before
 * InitializeAction runs, every field is null.
 */
namespace CarpaClient.Vch
{
    using System;
    using SelneFen.Vch;
    using System.Windows;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    
    /// <summary>
    /// The form carries no logic beyond binding controls to the action object, so behaviour lives
    /// in the action's methods. Renaming a control in the layout means changing both the field and
    /// the key string passed to GetControl here, because the two are matched only by that string.
    /// </summary>
    public class BuyGoodsExchangeBillForm : Form
    {
        /// <summary>
        /// lblTitle gets no event here. It is internal, so other code in the assembly can reach it
        /// through this field once InitializeAction has assigned it.
        /// </summary>
        internal Label lblTitle;
        /// <summary>
        /// The hidden fields from BillType through isini are only looked up in this class and get
        /// no event. Code that reads or writes them must go through these fields, and only after
        /// InitializeAction has run, since before that they are null.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField VipCardCode;
        internal HiddenField GridType;
        internal HiddenField PriceTrack;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField MultAtype;
        internal HiddenField isini;
        /// <summary>
        /// Checke, UpdateE, Checker and Tallyer are TextLabels that are only looked up. None of
        /// them is subscribed to, so no action method is told when they change.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        /// <summary>
        /// VipCardNote is a plain Label with no event, kept alongside the hidden VipCardCode field
        /// above.
        /// </summary>
        internal Label VipCardNote;
        /// <summary>
        /// Tax and Discount are the only header number fields with their own dedicated Change
        /// handlers, doChangeBillTax and doChangeBillDiscount. An edit to them therefore takes a
        /// different path than an edit to header fields routed to the shared doDataChange.
        /// </summary>
        internal NumberEdit Tax;
        internal NumberEdit Discount;
        /// <summary>
        /// PriceType is looked up but gets no handler in this class.
        /// </summary>
        internal DropDownEdit PriceType;
        /// <summary>
        /// BillAssistant and pmDropDown get no events here. The menu items that follow carry the
        /// clicks.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        /// <summary>
        /// Each menu item from ShowBalance through DeleteIsQtyZero gets exactly one Click handler,
        /// and all thirteen handlers are different action methods. Adding a menu item means adding
        /// both a field and a matching lookup and subscription below.
        /// </summary>
        internal MenuItem ShowBalance;
        internal MenuItem StockQtyInTime;
        internal MenuItem ShowHeadDetail;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem RefreashAccountQty;
        internal MenuItem DeleteIsQtyZero;
        /// <summary>
        /// FlowPanelParent and FlowPanel are layout containers with no events attached.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        /// <summary>
        /// BillDate and BillCode both feed doDataChange, the catch-all handler that many header
        /// fields, both grids and several totals also call. That method therefore receives changes
        /// from many unrelated controls and can only tell them apart by the sender.
        /// </summary>
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        /// <summary>
        /// Subsite has its own handler, doStypeChange, rather than the shared doDataChange.
        /// </summary>
        internal XWSelectorEdit Subsite;
        /// <summary>
        /// Btype is bound twice: its Change goes to doBtypeChange and its SelectorSelected goes to
        /// doBtypeSelectorSelected. Denominated shares doBtypeChange, so that method is entered
        /// from either of the two selectors.
        /// </summary>
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        /// <summary>
        /// Employee goes to doEtypeChange. Department only goes to the shared doDataChange.
        /// </summary>
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        /// <summary>
        /// StockOut and StockIn are both selectors but have different handlers. StockOut calls
        /// doStockChangeCargoSpace and StockIn calls doKtypeChange, so the two are not
        /// interchangeable when code is moved between them.
        /// </summary>
        internal XWSelectorEdit StockOut;
        /// <summary>
        /// Currency and ExchangeRate each get a separate handler, CurrencyChange and RateChange.
        /// These two method names do not follow the do-prefix that most other handlers here use.
        /// </summary>
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        /// <summary>
        /// AlertDay is a DateLimitEdit with no handler. The other two DateLimitEdit fields,
        /// warehouseoutday and StockInDeadline, report changes through doDataChange.
        /// </summary>
        internal DateLimitEdit AlertDay;
        internal XWSelectorEdit StockIn;
        /// <summary>
        /// Explain and Comment each get two handlers: one for Change and one for EnterPress.
        /// Pressing Enter and changing the value are therefore handled separately, and both may run
        /// for one edit.
        /// </summary>
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        /// <summary>
        /// ChargeOffTotal gets no handler, while its N-prefixed partner NChargeOffTotal calls
        /// ChangeChargeOffTotal. The same split holds for CompleteTotal and InvoiceMoney against
        /// NCompleteTotal and NInvoiceMoney, where only the N-prefixed field is subscribed.
        /// </summary>
        internal NumberEdit ChargeOffTotal;
        internal NumberEdit NChargeOffTotal;
        /// <summary>
        /// Atypeid1CanSelect and IfInvoice are looked up only. A change to the IfInvoice check box
        /// reaches no action method from this class.
        /// </summary>
        internal XWSelectorEdit Atypeid1CanSelect;
        internal CheckBox IfInvoice;
        /// <summary>
        /// entryCodeOut and entryCodeIn send EnterPress to the same method, DoEntryCodeEnter. Any
        /// grid-specific work in it has to be decided from the sender.
        /// </summary>
        internal TextEdit entryCodeOut;
        internal TextEdit entryCodeIn;
        /// <summary>
        /// CompleteTotal and InvoiceMoney have no handlers, unlike NCompleteTotal and NInvoiceMoney
        /// below.
        /// </summary>
        internal NumberEdit CompleteTotal;
        internal NumberEdit InvoiceMoney;
        /// <summary>
        /// NCompleteTotal and NInvoiceMoney each have a dedicated Change handler,
        /// doNCompleteTotalChange and doNInvoiceMoneyChange.
        /// </summary>
        internal NumberEdit NCompleteTotal;
        internal NumberEdit NInvoiceMoney;
        /// <summary>
        /// warehouseoutday reports changes through doDataChange only.
        /// </summary>
        internal DateLimitEdit warehouseoutday;
        /// <summary>
        /// linkAddr, linkMan, linkTel and the IsNeedTransport check box get no events here, so
        /// editing them triggers no action method from this class.
        /// </summary>
        internal TextEdit linkAddr;
        internal TextEdit linkMan;
        internal TextEdit linkTel;
        internal CheckBox IsNeedTransport;
        /// <summary>
        /// StockInDeadline, like warehouseoutday, is routed to doDataChange.
        /// </summary>
        internal DateLimitEdit StockInDeadline;
        /// <summary>
        /// pnlList and customPanel are containers that are only looked up.
        /// </summary>
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// GridOut gets every grid-level event GridIn gets, plus CellRendering and RowDeleted,
        /// which only GridOut subscribes to. Code in doCellRendering or onRowDelete can therefore
        /// only be reached from GridOut rows.
        /// </summary>
        internal FXGrid GridOut;
        /// <summary>
        /// GridIn shares doNewRecord, doGridCellBeginEdit, doDisplayRowSerial,
        /// doSelectionBeforeChanged, doDataChange, doSummaryChanged, doLoadSerial and
        /// DoLeftCornerHeaderRendering with GridOut. A change to any of these methods affects both
        /// grids.
        /// </summary>
        internal FXGrid GridIn;
        /// <summary>
        /// SerialPanel and SerialPanelRun are looked up but get no events in this class.
        /// </summary>
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        /// <summary>
        /// MultAtypeSelect is clicked into doMultAtypeSelect, while the Atype selector next to it
        /// only reports through doDataChange.
        /// </summary>
        internal Button MultAtypeSelect;
        internal XWSelectorEdit Atype;
        /// <summary>
        /// TotalInmoney, TotalExMoney and AfterPreference go to doDataChange. Preference alone has
        /// its own handler, doPreferenceChange.
        /// </summary>
        internal NumberEdit TotalInmoney;
        internal NumberEdit TotalExMoney;
        internal NumberEdit Preference;
        internal NumberEdit AfterPreference;
        /// <summary>
        /// GridSelect and UserCodeOrFullName have no handlers here. QueryFilter and QueryPtype,
        /// further down, both end in doMultQueryPtype.
        /// </summary>
        internal DropDownEdit GridSelect;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        /// <summary>
        /// auditBillProcess and auditBill call two different handlers, DoChechBillProcess and
        /// DoChechBill. The spelling in these names must be kept exactly when they are referenced.
        /// </summary>
        internal Button auditBillProcess;
        internal Button auditBill;
        /// <summary>
        /// btnPrint and SerialPrint get no events in this class. Report data for printing is
        /// supplied through the ReportAction events of acReport and of the local __reportAction1.
        /// </summary>
        internal XWPrintButton btnPrint;
        /// <summary>
        /// acReport is the only report action stored in a field. It subscribes to three report
        /// events, while the local __reportAction1 subscribes to two.
        /// </summary>
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        /// <summary>
        /// SerialPrintNum is a drop-down with no handler.
        /// </summary>
        internal DropDownEdit SerialPrintNum;
        /// <summary>
        /// LoadBuyBill, LoadAuditBill and LoadDraft each have their own Click handler. The one for
        /// LoadBuyBill is named doOldBill, not after the button.
        /// </summary>
        internal Button LoadBuyBill;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        /// <summary>
        /// VaildataDraft and VaildataSave share doVaildata. Any difference in behaviour between the
        /// two buttons has to come from the sender passed to that method.
        /// </summary>
        internal Button VaildataDraft;
        internal Button VaildataSave;
        /// <summary>
        /// btnQueryAtype calls doQueryAuditAtype, Import calls ImportData and btnQueryBill calls
        /// doQueryBill.
        /// </summary>
        internal Button btnQueryAtype;
        internal Button Import;
        internal Button btnQueryBill;
        /// <summary>
        /// btnClose gets no handler here. The form's own Closing event, bound to doFormClose below,
        /// is the hook that receives CancelEventArgs and so can stop the close.
        /// </summary>
        internal CloseButton btnClose;

        /// <summary>
        /// Binds all controls by name and then wires events, and the debugger steps over it because
        /// of DebuggerNonUserCode. Each subscription uses +=, so if this ran again on the same
        /// instance and GetControl returned the same controls, every handler would be attached a
        /// second time and would fire twice per event. The lookups must stay ahead of the
        /// subscriptions, because the subscriptions read the fields and locals they assign.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // Each GetControl call is keyed by a literal string that has to match the control's
            // name in the layout exactly, and it is typed by the generic argument. A wrong string
            // or type shows up here, not at the point of use.
            this.lblTitle = this.GetControl<Label>("lblTitle");
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.DefaultQty = this.GetControl<HiddenField>("DefaultQty");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = this.GetControl<HiddenField>("hdnMngSerial");
            this.VipCardCode = this.GetControl<HiddenField>("VipCardCode");
            this.GridType = this.GetControl<HiddenField>("GridType");
            this.PriceTrack = this.GetControl<HiddenField>("PriceTrack");
            this.DoubleUnit = this.GetControl<HiddenField>("DoubleUnit");
            this.Costing = this.GetControl<HiddenField>("Costing");
            this.IfMultiCode = this.GetControl<HiddenField>("IfMultiCode");
            this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            this.MultAtype = this.GetControl<HiddenField>("MultAtype");
            this.isini = this.GetControl<HiddenField>("isini");
            // The hotkeys are kept only in locals. After this method returns, they are reachable
            // from this class only through the handlers attached to them below.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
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
            this.ShowBalance = this.GetControl<MenuItem>("ShowBalance");
            this.StockQtyInTime = this.GetControl<MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<MenuItem>("modifyBill");
            this.RedWord = this.GetControl<MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
            this.RefreashAccountQty = this.GetControl<MenuItem>("RefreashAccountQty");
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
            this.StockOut = this.GetControl<XWSelectorEdit>("StockOut");
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
            this.AlertDay = this.GetControl<DateLimitEdit>("AlertDay");
            this.StockIn = this.GetControl<XWSelectorEdit>("StockIn");
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.ChargeOffTotal = this.GetControl<NumberEdit>("ChargeOffTotal");
            this.NChargeOffTotal = this.GetControl<NumberEdit>("NChargeOffTotal");
            this.Atypeid1CanSelect = this.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
            this.IfInvoice = this.GetControl<CheckBox>("IfInvoice");
            this.entryCodeOut = this.GetControl<TextEdit>("entryCodeOut");
            this.entryCodeIn = this.GetControl<TextEdit>("entryCodeIn");
            this.CompleteTotal = this.GetControl<NumberEdit>("CompleteTotal");
            this.InvoiceMoney = this.GetControl<NumberEdit>("InvoiceMoney");
            this.NCompleteTotal = this.GetControl<NumberEdit>("NCompleteTotal");
            this.NInvoiceMoney = this.GetControl<NumberEdit>("NInvoiceMoney");
            this.warehouseoutday = this.GetControl<DateLimitEdit>("warehouseoutday");
            this.linkAddr = this.GetControl<TextEdit>("linkAddr");
            this.linkMan = this.GetControl<TextEdit>("linkMan");
            this.linkTel = this.GetControl<TextEdit>("linkTel");
            this.IsNeedTransport = this.GetControl<CheckBox>("IsNeedTransport");
            this.StockInDeadline = this.GetControl<DateLimitEdit>("StockInDeadline");
            this.pnlList = this.GetControl<VPanel>("pnlList");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            // __hotkey3 and __hotkey4 are looked up between the panels and GridOut but subscribed
            // much later, next to the grid bindings.
            Galbenia.Windows.Controls.Hotkey __hotkey3 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            Galbenia.Windows.Controls.Hotkey __hotkey4 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
            // GridOut's columns are fetched into locals with their exact key strings. They are
            // referred to only by these key strings and local names, so renumbering a column in
            // the layout also requires renaming the local and every subscription that uses it.
            this.GridOut = this.GetControl<FXGrid>("GridOut");
            // GridOut has six selector columns, while GridIn has five, and the same position does
            // not mean the same role. Here selector column 2 is the stock column, but on GridIn
            // stock is selector column 1.
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn5");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn6 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn6");
            Galbenia.Windows.Controls.TextColumn __卍GridOut卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridOut卍textColumn1");
            Galbenia.Windows.Controls.DateColumn __卍GridOut卍dateColumn1 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍GridOut卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn __卍GridOut卍dateColumn2 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍GridOut卍dateColumn2");
            // The twenty-six number columns line up by number between the grids for their Change
            // and GetDisplayText handlers. The DoubleClick bindings on columns 6, 7 and 20 are
            // where the grids differ.
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn5");
            Galbenia.Windows.Controls.TextColumn __卍GridOut卍textColumn2 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridOut卍textColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn6 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn7 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn8 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn9 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn10 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn11 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn12 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn13 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn14 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn15 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn15");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn16 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn16");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn17 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn17");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn18 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn18");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn19 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn19");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn20 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn20");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn21 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn21");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn22 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn22");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn23 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn23");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn24 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn24");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn25 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn25");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn26 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn26");
            Galbenia.Windows.Controls.DropDownColumn __卍GridOut卍dropDownColumn1 = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍GridOut卍dropDownColumn1");
            // The dynamic column is fetched last on GridOut, after the drop-down column. On GridIn
            // the order is reversed, which has no effect because the lookups are by name.
            Galbenia.Windows.Controls.XWDynamicColumn __卍GridOut卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍GridOut卍xWDynamicColumn1");
            // GridIn's columns follow the same pattern as GridOut's. Its one extra selector
            // column, xWSelectorColumn5, comes after the dynamic and drop-down columns.
            this.GridIn = this.GetControl<FXGrid>("GridIn");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn4");
            Galbenia.Windows.Controls.TextColumn __卍GridIn卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridIn卍textColumn1");
            Galbenia.Windows.Controls.DateColumn __卍GridIn卍dateColumn1 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍GridIn卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn __卍GridIn卍dateColumn2 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍GridIn卍dateColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn5");
            Galbenia.Windows.Controls.TextColumn __卍GridIn卍textColumn2 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridIn卍textColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn6 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn7 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn8 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn9 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn10 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn11 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn12 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn13 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn14 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn15 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn15");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn16 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn16");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn17 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn17");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn18 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn18");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn19 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn19");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn20 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn20");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn21 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn21");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn22 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn22");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn23 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn23");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn24 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn24");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn25 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn25");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn26 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn26");
            Galbenia.Windows.Controls.XWDynamicColumn __卍GridIn卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍GridIn卍xWDynamicColumn1");
            Galbenia.Windows.Controls.DropDownColumn __卍GridIn卍dropDownColumn1 = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍GridIn卍dropDownColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn5");
            // SerialPanel and SerialPanelRun are stored in fields but get no events.
            this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
            this.MultAtypeSelect = this.GetControl<Button>("MultAtypeSelect");
            this.Atype = this.GetControl<XWSelectorEdit>("Atype");
            this.TotalInmoney = this.GetControl<NumberEdit>("TotalInmoney");
            this.TotalExMoney = this.GetControl<NumberEdit>("TotalExMoney");
            this.Preference = this.GetControl<NumberEdit>("Preference");
            this.AfterPreference = this.GetControl<NumberEdit>("AfterPreference");
            this.GridSelect = this.GetControl<DropDownEdit>("GridSelect");
            this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Button>("QueryPtype");
            this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
            this.auditBill = this.GetControl<Button>("auditBill");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
            // __reportAction1 is a local, unlike acReport. Its GetMasterData and InitDetailList
            // handlers are attached below, but it has no InitDetailData handler.
            Galbenia.Windows.Controls.ReportAction __reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
            this.LoadBuyBill = this.GetControl<Button>("LoadBuyBill");
            this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
            this.Import = this.GetControl<Button>("Import");
            this.btnQueryBill = this.GetControl<Button>("btnQueryBill");
            this.btnClose = this.GetControl<CloseButton>("btnClose");
            // The explicit cast throws InvalidCastException if this.Action holds some other action
            // type. Every subscription after this line depends on it succeeding.
            BuyGoodsExchangeBillAction action = ((BuyGoodsExchangeBillAction)(this.Action));
            // Form-level Change goes to doFormChange. Closing carries CancelEventArgs into
            // doFormClose, where setting Cancel can keep the form open.
            this.Change += new System.EventHandler(action.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            // __hotkey1 runs doGridFocus and __hotkey2 runs doChangeRowState. Which key
            // combinations they map to is set in the layout.
            __hotkey1.Execute += new System.EventHandler(action.doGridFocus);
            __hotkey2.Execute += new System.EventHandler(action.doChangeRowState);
            // Tax and Discount are subscribed before the menu items. The order of subscription
            // across different controls does not matter, since each event only calls its own list.
            this.Tax.Change += new System.EventHandler(action.doChangeBillTax);
            this.Discount.Change += new System.EventHandler(action.doChangeBillDiscount);
            // Each menu Click is bound to a distinct method, so changing one menu action does not
            // affect the others.
            this.ShowBalance.Click += new System.EventHandler(action.doShowBalance);
            this.StockQtyInTime.Click += new System.EventHandler(action.doTwoStockQtyInTime);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
            this.RefreashAccountQty.Click += new System.EventHandler(action.DoRefreashAccountQty);
            this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
            // BillDate and BillCode both go to doDataChange, the handler shared by the most
            // controls in this method.
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            // Subsite and the counterpart selectors each get a specific handler. Department,
            // listed among them, only uses doDataChange.
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Btype.Change += new System.EventHandler(action.doBtypeChange);
            // SelectorSelected uses its own argument type, SelectorSelectedEventArgs, so
            // doBtypeSelectorSelected receives selection details that the plain Change handler
            // does not.
            this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
            this.Denominated.Change += new System.EventHandler(action.doBtypeChange);
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            this.StockOut.Change += new System.EventHandler(action.doStockChangeCargoSpace);
            // CurrencyChange and RateChange are bound with plain EventHandler, the same as the
            // other header fields.
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            this.ExchangeRate.Change += new System.EventHandler(action.RateChange);
            this.StockIn.Change += new System.EventHandler(action.doKtypeChange);
            // Explain and Comment each split into a Change handler and an EnterPress handler, with
            // EnterPressEventArgs on the latter.
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            // Only NChargeOffTotal is subscribed. Its partner ChargeOffTotal gets no handler.
            this.NChargeOffTotal.Change += new System.EventHandler(action.ChangeChargeOffTotal);
            // Both entry code boxes share DoEntryCodeEnter.
            this.entryCodeOut.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.entryCodeIn.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            // NCompleteTotal and NInvoiceMoney each call their own handler, while their non-N
            // partners stay unbound.
            this.NCompleteTotal.Change += new System.EventHandler(action.doNCompleteTotalChange);
            this.NInvoiceMoney.Change += new System.EventHandler(action.doNInvoiceMoneyChange);
            this.warehouseoutday.Change += new System.EventHandler(action.doDataChange);
            this.StockInDeadline.Change += new System.EventHandler(action.doDataChange);
            // __hotkey3 calls doCtrlShiftF2 and __hotkey4 calls doSelectGoodsNumber.
            __hotkey3.Execute += new System.EventHandler(action.doCtrlShiftF2);
            __hotkey4.Execute += new System.EventHandler(action.doSelectGoodsNumber);
            // doNewRecord and doGridCellBeginEdit get typed arguments, DataGridNewRecordEventArgs
            // and DataGridCellBeginEditEventArgs, and are shared with GridIn.
            this.GridOut.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.GridOut.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.GridOut.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.GridOut.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.GridOut.Change += new System.EventHandler(action.doDataChange);
            this.GridOut.SummaryChanged += new System.EventHandler(action.doSummaryChanged);
            // SelectionChanged and GotFocus both call doLoadSerial, so it runs both when the row
            // changes and when focus enters the grid, possibly twice in a row.
            this.GridOut.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            this.GridOut.GotFocus += new System.EventHandler(action.doLoadSerial);
            // CellRendering is bound only on GridOut, so doCellRendering never receives GridIn
            // cells.
            this.GridOut.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.GridOut.LeftCornerHeaderRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridLeftCornerHeaderRenderingEventArgs>(action.DoLeftCornerHeaderRendering);
            // RowDeleted is bound only on GridOut. Deleting a GridIn row does not call
            // onRowDelete.
            this.GridOut.RowDeleted += new System.EventHandler(action.onRowDelete);
            // GridOut selector column 1 has three bindings: ShortcutPress and DoubleClick both
            // open doViewOutSerial with different argument types, and GetDisplayText uses
            // doGetSNDisplayText, which GridIn uses on its selector column 5.
            __卍GridOut卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            __卍GridOut卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            __卍GridOut卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            // Stock goes to doGridStockChange and the next column to doCargoInfoChange. Selector
            // columns 4 and 5 share doPtypeChange, and column 6 goes to doItemChange.
            __卍GridOut卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            __卍GridOut卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCargoInfoChange);
            __卍GridOut卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __卍GridOut卍xWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __卍GridOut卍xWSelectorColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            // textColumn1 double-click calls doChangeUnit and textColumn2 double-click calls
            // selectUnit, on both grids.
            __卍GridOut卍textColumn1.DoubleClick += new System.EventHandler(action.doChangeUnit);
            // On GridOut each date column has its own Change handler plus a LostFocus binding to
            // doProduceDateOrValidDateEnter. On GridIn that same method is bound to Change
            // instead, so it receives ColumnChangeEventArgs there and plain EventArgs here.
            __卍GridOut卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateInfoChange);
            __卍GridOut卍dateColumn1.LostFocus += new System.EventHandler(action.doProduceDateOrValidDateEnter);
            __卍GridOut卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doValidDateChange);
            __卍GridOut卍dateColumn2.LostFocus += new System.EventHandler(action.doProduceDateOrValidDateEnter);
            // Number columns 1 and 9 share doQtyChange, and columns 2 and 5 share doPriceChange.
            // Column 12 uses doNQtyChange and column 6 uses doMQtyChange.
            __卍GridOut卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            __卍GridOut卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            // doNoCostDisplayText supplies the display text for columns 2, 3, 4, 5, 7, 8, 10, 17,
            // 18, 20, 21 and 22 and for 23 to 26. It sits alongside each column's Change handler
            // and does not replace it.
            __卍GridOut卍xWNumberColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountPriceChange);
            __卍GridOut卍xWNumberColumn3.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxPriceChange);
            __卍GridOut卍xWNumberColumn4.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            __卍GridOut卍xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍textColumn2.DoubleClick += new System.EventHandler(action.selectUnit);
            // Only GridOut's number column 6 has a DoubleClick, to doQtyDblClick. GridIn's column
            // 6 only has Change.
            __卍GridOut卍xWNumberColumn6.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            __卍GridOut卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            __卍GridOut卍xWNumberColumn7.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            // Column 7 double-click calls doOutSelectPrice on GridOut and doInSelectPrice on
            // GridIn. This is one of the few places where the grids use different methods for the
            // same column.
            __卍GridOut卍xWNumberColumn7.DoubleClick += new System.EventHandler(action.doOutSelectPrice);
            __卍GridOut卍xWNumberColumn8.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
            __卍GridOut卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            // Column 9 double-click calls InputBasicNumber on both grids.
            __卍GridOut卍xWNumberColumn9.DoubleClick += new System.EventHandler(action.InputBasicNumber);
            __卍GridOut卍xWNumberColumn10.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
            // Columns 11, 13, 14, 15 and 16 each have one Change handler, and the same ones on
            // both grids.
            __卍GridOut卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            __卍GridOut卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            __卍GridOut卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
            __卍GridOut卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
            __卍GridOut卍xWNumberColumn15.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridNInvoiceMoneyChange);
            __卍GridOut卍xWNumberColumn16.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doInvoiceQtyChange);
            __卍GridOut卍xWNumberColumn17.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn17.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            __卍GridOut卍xWNumberColumn18.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn18.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
            __卍GridOut卍xWNumberColumn19.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
            __卍GridOut卍xWNumberColumn20.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn20.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            // Column 20 double-click likewise splits into doOutSelectCurmTaxPrice on GridOut and
            // doInSelectCurmTaxPrice on GridIn.
            __卍GridOut卍xWNumberColumn20.DoubleClick += new System.EventHandler(action.doOutSelectCurmTaxPrice);
            __卍GridOut卍xWNumberColumn21.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn21.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            __卍GridOut卍xWNumberColumn22.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn22.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
            __卍GridOut卍xWNumberColumn23.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // Columns 23 to 26 have only the display-text handler and no Change handler, so
            // editing them reaches no column-level action method from this class.
            __卍GridOut卍xWNumberColumn24.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn25.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridOut卍xWNumberColumn26.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // GridOut's drop-down column calls onSelectChange2, while GridIn's calls
            // onSelectChange.
            __卍GridOut卍dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.onSelectChange2);
            // Both grids' dynamic columns use SaleBillAction_BeforeNotifyConfig with the
            // NotifyConfigEventHandler delegate type rather than a generic EventHandler.
            __卍GridOut卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // GridIn's grid-level bindings match GridOut's except that CellRendering and
            // RowDeleted are absent.
            this.GridIn.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.GridIn.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.GridIn.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.GridIn.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.GridIn.Change += new System.EventHandler(action.doDataChange);
            this.GridIn.SummaryChanged += new System.EventHandler(action.doSummaryChanged);
            this.GridIn.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            this.GridIn.GotFocus += new System.EventHandler(action.doLoadSerial);
            this.GridIn.LeftCornerHeaderRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridLeftCornerHeaderRenderingEventArgs>(action.DoLeftCornerHeaderRendering);
            // GridIn selector column 1 is stock, 2 and 3 are doPtypeChange, and 4 is
            // doItemChangeForOnlyCargo. That is one position lower than on GridOut, which has the
            // serial column first.
            __卍GridIn卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            __卍GridIn卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __卍GridIn卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __卍GridIn卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChangeForOnlyCargo);
            __卍GridIn卍textColumn1.DoubleClick += new System.EventHandler(action.doChangeUnit);
            // Both GridIn date columns send Change to doProduceDateOrValidDateEnter, the method
            // GridOut reaches through LostFocus.
            __卍GridIn卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
            __卍GridIn卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
            // From here through column 22, GridIn's number column handlers repeat GridOut's
            // exactly, apart from the missing column 6 DoubleClick and the In/Out split on columns
            // 7 and 20.
            __卍GridIn卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            __卍GridIn卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            __卍GridIn卍xWNumberColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountPriceChange);
            __卍GridIn卍xWNumberColumn3.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxPriceChange);
            __卍GridIn卍xWNumberColumn4.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            __卍GridIn卍xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍textColumn2.DoubleClick += new System.EventHandler(action.selectUnit);
            __卍GridIn卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            __卍GridIn卍xWNumberColumn7.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            __卍GridIn卍xWNumberColumn7.DoubleClick += new System.EventHandler(action.doInSelectPrice);
            __卍GridIn卍xWNumberColumn8.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
            __卍GridIn卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            __卍GridIn卍xWNumberColumn9.DoubleClick += new System.EventHandler(action.InputBasicNumber);
            __卍GridIn卍xWNumberColumn10.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
            __卍GridIn卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            __卍GridIn卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            __卍GridIn卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
            __卍GridIn卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
            __卍GridIn卍xWNumberColumn15.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridNInvoiceMoneyChange);
            __卍GridIn卍xWNumberColumn16.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doInvoiceQtyChange);
            __卍GridIn卍xWNumberColumn17.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn17.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            __卍GridIn卍xWNumberColumn18.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn18.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
            __卍GridIn卍xWNumberColumn19.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
            __卍GridIn卍xWNumberColumn20.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn20.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            __卍GridIn卍xWNumberColumn20.DoubleClick += new System.EventHandler(action.doInSelectCurmTaxPrice);
            __卍GridIn卍xWNumberColumn21.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn21.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            __卍GridIn卍xWNumberColumn22.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn22.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
            __卍GridIn卍xWNumberColumn23.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn24.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn25.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridIn卍xWNumberColumn26.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // The dynamic column handler is the same method as on GridOut.
            __卍GridIn卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // GridIn's drop-down uses onSelectChange, not onSelectChange2.
            __卍GridIn卍dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.onSelectChange);
            // GridIn selector column 5 has only a display-text handler, doGetSNDisplayText, and no
            // ShortcutPress or DoubleClick. Its serial text shows but the serial view cannot be
            // opened from this column.
            __卍GridIn卍xWSelectorColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            // MultAtypeSelect's click and Atype's change are handled separately, by
            // doMultAtypeSelect and doDataChange.
            this.MultAtypeSelect.Click += new System.EventHandler(action.doMultAtypeSelect);
            this.Atype.Change += new System.EventHandler(action.doDataChange);
            this.TotalInmoney.Change += new System.EventHandler(action.doDataChange);
            this.TotalExMoney.Change += new System.EventHandler(action.doDataChange);
            // Preference is the only money field in this group with a specific handler.
            // TotalInmoney, TotalExMoney and AfterPreference all go to doDataChange.
            this.Preference.Change += new System.EventHandler(action.doPreferenceChange);
            this.AfterPreference.Change += new System.EventHandler(action.doDataChange);
            // doMultQueryPtype is bound both as an EnterPress handler on QueryFilter and as a
            // Click handler on QueryPtype. Any change to its parameter list has to keep both
            // bindings compiling.
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
            // Both audit buttons use Click with their own methods.
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            // acReport subscribes InitDetailList, InitDetailData and GetMasterData, each to a
            // separate method.
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.InitDetailData += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailDataEventArgs>(action.doInitReportDetailData);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // __reportAction1 uses serial-report handlers for GetMasterData and InitDetailList
            // only, with no InitDetailData handler.
            __reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            // The load buttons each have their own handler. The buy-bill button calls doOldBill.
            this.LoadBuyBill.Click += new System.EventHandler(action.doOldBill);
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            // Both validation buttons share doVaildata.
            this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
            // The last three buttons each call their own handler. Import's handler, ImportData,
            // has no do-prefix.
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
            this.Import.Click += new System.EventHandler(action.ImportData);
            this.btnQueryBill.Click += new System.EventHandler(action.doQueryBill);
        }

        /// <summary>
        /// The constructor does no work. Every field stays null until InitializeAction is called.
        /// </summary>
        public BuyGoodsExchangeBillForm()
        {
        }
    }
}
