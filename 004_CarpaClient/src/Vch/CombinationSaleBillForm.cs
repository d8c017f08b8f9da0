/*
 * Connects a form's layout controls to typed fields and routes their events to a single
 * CombinationSaleBillAction object. The parameterless constructor does nothing. InitializeAction
 * first looks up each control by a string key through GetControl and keeps it in a field or a
 * local. It then casts the form's Action to CombinationSaleBillAction and subscribes that object's
 * methods to form, control, hotkey, grid-column and report events. GridCombination and Grid are
 * wired with nearly the same handlers, so those handlers serve both grids, and what happens when
 * any event fires is decided entirely by the action's methods.
 */
namespace CarpaClient.Vch {
    
    
    /// <summary>
    /// Derives from the library Form, which supplies GetControl, the Action property, the Loaded
    /// event and the InitializeAction hook overridden below. Every control field is internal, so
    /// other types in the same assembly can reach these controls directly. Within this class the
    /// fields are only assigned and subscribed, never read for their values.
    /// </summary>
    public class CombinationSaleBillForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Resolved from the layout key "lblTitle" in InitializeAction. Like every field here it
        /// stays null until that method runs, because the constructor assigns nothing. It gets no
        /// event handler in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        /// <summary>
        /// The HiddenField run from here to isini holds values that have no visible editor. None of
        /// these fields has an event subscribed in this class, so their values are read or written
        /// outside it, which their internal visibility allows within the assembly.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField PayTag;
        
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        internal Galbenia.Windows.Controls.HiddenField DefaultQty;
        
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        
        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        
        /// <summary>
        /// VipCardNo, VipCardKl and vipcardtypeid sit alongside the VipInput button, but nothing in
        /// this class connects them to doVipCardInput. Any link between those values and that
        /// handler is made inside the action, not here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField VipCardNo;
        
        internal Galbenia.Windows.Controls.HiddenField VipCardKl;
        
        internal Galbenia.Windows.Controls.HiddenField vipcardtypeid;
        
        internal Galbenia.Windows.Controls.HiddenField newPosBill;
        
        internal Galbenia.Windows.Controls.HiddenField GridType;
        
        internal Galbenia.Windows.Controls.HiddenField PriceTrack;
        
        internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
        
        internal Galbenia.Windows.Controls.HiddenField Costing;
        
        internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
        
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        
        internal Galbenia.Windows.Controls.HiddenField StartDate;
        
        internal Galbenia.Windows.Controls.HiddenField EndDate;
        
        internal Galbenia.Windows.Controls.HiddenField MultAtype;
        
        internal Galbenia.Windows.Controls.HiddenField isini;
        
        /// <summary>
        /// The TextLabel fields from here to BtypeArAp, and Checke to Tallyer further down, receive
        /// no subscription. Any text they show is set by the layout or by code outside this class.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel VipCardNote;
        
        internal Galbenia.Windows.Controls.TextLabel CouponNote;
        
        /// <summary>
        /// No handler in this class ties this label to hotkey15's doGetCostPrice or hotkey16's
        /// doGetBtypeArAp. Look in the action for whatever writes to these two labels.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel PtypeCostPrice;
        
        internal Galbenia.Windows.Controls.TextLabel BtypeArAp;
        
        /// <summary>
        /// The coupon-related hidden fields from here to UseExchangeCoupon, like the other hidden
        /// fields, have no subscriptions. The only coupon-related event wired in this class is
        /// CouponInput's Click, which goes to doCouponInput.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField CouponInfo;
        
        internal Galbenia.Windows.Controls.HiddenField CouponDiscountPtype;
        
        internal Galbenia.Windows.Controls.HiddenField CouponCashTotal00;
        
        internal Galbenia.Windows.Controls.HiddenField UseExchangeCoupon;
        
        internal Galbenia.Windows.Controls.HiddenField ktypeinfo;
        
        internal Galbenia.Windows.Controls.HiddenField btypePrint;
        
        internal Galbenia.Windows.Controls.HiddenField BeforePromoBillnumberId;
        
        internal Galbenia.Windows.Controls.HiddenField PromoRuleId;
        
        internal Galbenia.Windows.Controls.HiddenField isyapi;
        
        internal Galbenia.Windows.Controls.HiddenField yapiorderid;
        
        internal Galbenia.Windows.Controls.HiddenField lanvatoStr;
        
        internal Galbenia.Windows.Controls.HiddenField MultBrand;
        
        internal Galbenia.Windows.Controls.HiddenField LanvatoBalance;
        
        internal Galbenia.Windows.Controls.HiddenField HasOrderId;
        
        internal Galbenia.Windows.Controls.TextLabel Checke;
        
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        
        internal Galbenia.Windows.Controls.TextLabel Checker;
        
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        
        /// <summary>
        /// A horizontal layout container with no events of its own; it is looked up only so other
        /// code can reach it through this field.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel otherpanel;
        
        internal Galbenia.Windows.Controls.NumberEdit Tax;
        
        internal Galbenia.Windows.Controls.NumberEdit Discount;
        
        /// <summary>
        /// Unlike Currency, this DropDownEdit has no Change subscription here, so picking a value
        /// raises no handler from this class.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit PriceType;
        
        internal Galbenia.Windows.Controls.Button CouponInput;
        
        internal Galbenia.Windows.Controls.Button VipInput;
        
        internal Galbenia.Windows.Controls.Button PromoBtn;
        
        internal Galbenia.Windows.Controls.Button PromoCloseBtn;
        
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        
        /// <summary>
        /// Popup menu with no subscription of its own. Clicks are handled on the individual
        /// MenuItem fields below and on the BillAssistant button, not on the menu object.
        /// </summary>
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        
        /// <summary>
        /// Every MenuItem field from here to DeleteIsQtyZero gets exactly one Click handler in
        /// InitializeAction, and no two of them share a handler. Adding a new item therefore needs
        /// its own field, its own lookup key and its own subscription.
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem PricetableBtn;
        
        internal Galbenia.Windows.Controls.MenuItem ShowBalance;
        
        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
        
        internal Galbenia.Windows.Controls.MenuItem StockPriceInfo;
        
        internal Galbenia.Windows.Controls.MenuItem QueryCost;
        
        internal Galbenia.Windows.Controls.MenuItem ArlimitQuery;
        
        internal Galbenia.Windows.Controls.MenuItem btypeDetail;
        
        internal Galbenia.Windows.Controls.MenuItem ptypeDetail;
        
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        
        internal Galbenia.Windows.Controls.MenuItem StockDistribute;
        
        internal Galbenia.Windows.Controls.MenuItem PriceAdjust;
        
        internal Galbenia.Windows.Controls.MenuItem contrastMenu;
        
        internal Galbenia.Windows.Controls.MenuItem HistoryBj;
        
        internal Galbenia.Windows.Controls.MenuItem HistoryOrder;
        
        internal Galbenia.Windows.Controls.MenuItem HisSaleInof;
        
        internal Galbenia.Windows.Controls.MenuItem VirtualKcXj;
        
        internal Galbenia.Windows.Controls.MenuItem VkInof;
        
        internal Galbenia.Windows.Controls.MenuItem FyBill;

        internal Galbenia.Windows.Controls.MenuItem btnInputGiveBill;

        internal Galbenia.Windows.Controls.MenuItem btnContactGiveBil;

        internal Galbenia.Windows.Controls.MenuItem btnUpFile;

        internal Galbenia.Windows.Controls.MenuItem btnExplain;
        
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage1;
        
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        
        internal Galbenia.Windows.Controls.MenuItem RefreashAccountQty;
        
        internal Galbenia.Windows.Controls.MenuItem QueryOrder;
        
        internal Galbenia.Windows.Controls.MenuItem RefreshVirtualStock;
        
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        
        /// <summary>
        /// FlowPanelParent and FlowPanel are layout containers with no events. They are fetched so
        /// their contents can be reached or rearranged from other code.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        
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
        
        internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
        
        internal Galbenia.Windows.Controls.TextEdit WayBillcode;
        
        internal Galbenia.Windows.Controls.TextEdit GoodsNumber;
        
        internal Galbenia.Windows.Controls.TextEdit PackWay;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Tel;
        
        internal Galbenia.Windows.Controls.TextEdit edAddress;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// Of this pair only NChargeOffTotal is wired; this edit has no Change handler. Editing
        /// ChargeOffTotal directly runs nothing from this class.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        
        /// <summary>
        /// The only XWSelectorEdit field that receives no subscription in this class. Every other
        /// selector edit has at least a Change handler.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
        
        /// <summary>
        /// Neither CheckBox field, IfInvoice nor IsNeedTransport further down, is subscribed here.
        /// Toggling either of them raises no handler from this class.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox IfInvoice;
        
        internal Galbenia.Windows.Controls.TextEdit Contrast;
        
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        
        internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit InvoiceMoney;
        
        internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NInvoiceMoney;
        
        /// <summary>
        /// IsDiyBill and DiyBillId are TextEdit controls without any subscription. Their contents
        /// change nothing through this class.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit IsDiyBill;
        
        internal Galbenia.Windows.Controls.TextEdit DiyBillId;
        
        internal Galbenia.Windows.Controls.DateLimitEdit warehouseoutday;
        
        /// <summary>
        /// linkAddr, linkMan and linkTel are plain TextEdits with no handlers. The Tel selector
        /// above, by contrast, has two subscriptions.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit linkAddr;
        
        internal Galbenia.Windows.Controls.TextEdit linkMan;
        
        internal Galbenia.Windows.Controls.TextEdit linkTel;
        
        internal Galbenia.Windows.Controls.CheckBox IsNeedTransport;
        
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel1;
        
        /// <summary>
        /// The five total labels from here to ysyftotal have no events. Their text is filled in
        /// elsewhere.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel ystotal;
        
        internal Galbenia.Windows.Controls.TextLabel yftotal;
        
        internal Galbenia.Windows.Controls.TextLabel yustotal;
        
        internal Galbenia.Windows.Controls.TextLabel yuftotal;
        
        internal Galbenia.Windows.Controls.TextLabel ysyftotal;
        
        /// <summary>
        /// pnlList and customPanel are vertical containers with no subscriptions.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel pnlList;
        
        internal Galbenia.Windows.Controls.VPanel customPanel;
        
        /// <summary>
        /// The first of two FXGrid fields. Most of its grid-level events go to the same handlers as
        /// Grid's. It differs in having SelectedRowDeleting and a row-delete column, while Grid
        /// alone has RowDeleted.
        /// </summary>
        internal CarpaClient.Controls.FXGrid GridCombination;
        
        /// <summary>
        /// The second FXGrid. Its columns carry extra selector and date columns that
        /// GridCombination lacks, and its handlers are listed after GridCombination's in
        /// InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        
        /// <summary>
        /// SerialPanel and SerialPanelRun are looked up but not subscribed. Any expand, collapse or
        /// text update happens outside this class.
        /// </summary>
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        
        internal Galbenia.Windows.Controls.Button MultAtypeSelect;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        
        internal Galbenia.Windows.Controls.NumberEdit Preference;
        
        internal Galbenia.Windows.Controls.NumberEdit AfterPreference;
        
        /// <summary>
        /// btnAllDiscount is wired, but ncustomertotal and ShowAllDiscount below have no Change
        /// handler. They are edited or displayed without triggering anything here.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnAllDiscount;
        
        internal Galbenia.Windows.Controls.NumberEdit ncustomertotal;
        
        internal Galbenia.Windows.Controls.TextEdit ShowAllDiscount;
        
        internal Galbenia.Windows.Controls.Button btnInputMoney;
        
        /// <summary>
        /// Horizontal container for the query controls that follow. Of those controls,
        /// UserCodeOrFullName gets no handler, while QueryFilter and QueryPtype both lead to
        /// doMultQueryPtype.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel ptypeselect;
        
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        
        internal Galbenia.Windows.Controls.Button QueryPtype;
        
        internal Galbenia.Windows.Controls.Button WxGathering;
        
        internal Galbenia.Windows.Controls.Button AlipayGathering;
        
        /// <summary>
        /// PromonNames and PromonIds have no subscriptions. The only promotion events wired here
        /// are PromoBtn's and PromoCloseBtn's Click.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel PromonNames;
        
        internal Galbenia.Windows.Controls.HiddenField PromonIds;
        
        internal Galbenia.Windows.Controls.Button btnLanvatoBalance;
        
        internal Galbenia.Windows.Controls.Button auditBill;
        
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        
        /// <summary>
        /// XWPrintButton fields (btnPrintCombine, btnPrint, SerialPrint) get no Click handler in
        /// this class. Only the ReportAction objects looked up beside them have their GetMasterData
        /// and InitDetailList events subscribed.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrintCombine;
        
        internal Galbenia.Windows.Controls.ReportAction acReportCombine;
        
        internal Galbenia.Windows.Controls.XWMenuButton ExpressPrint;
        
        internal Galbenia.Windows.Controls.PopupMenu ExpressPrintDropDown;
        
        internal Galbenia.Windows.Controls.MenuItem ExpressPrintBegin;
        
        internal Galbenia.Windows.Controls.MenuItem ExpressPrintSet;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction acReport;
        
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        
        /// <summary>
        /// This DropDownEdit has no Change handler. Its selected value is only available to code
        /// that reads the field.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        
        /// <summary>
        /// LoadAuditBill, LoadOrder and LoadDraft each get their own Click handler. LoadDraft's
        /// handler, doLoadDraft, is a different method from hotkey7's doLoadDraftBill.
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        
        internal Galbenia.Windows.Controls.Button LoadOrder;
        
        internal Galbenia.Windows.Controls.Button LoadDraft;
        
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        
        internal Galbenia.Windows.Controls.Button VaildataSave;
        
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        
        internal Galbenia.Windows.Controls.Button btnQueryTransferAtype;
        
        internal Galbenia.Windows.Controls.Button btnPerformance;
        
        internal Galbenia.Windows.Controls.Button Import;
        
        internal Galbenia.Windows.Controls.Button btnQueryBill;
        
        /// <summary>
        /// The close button has no handler subscribed here.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        /// <summary>
        /// Runs as the override of the base form's initialization hook in two passes: it resolves
        /// every field and local control by key, then subscribes handlers. The order matters
        /// because each subscription dereferences a reference assigned in the first pass. The
        /// DebuggerNonUserCode attribute makes the debugger treat this method as non-user code, so
        /// stepping passes over the long assignment list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // The string passed to GetControl is the lookup key, and the generic argument is the
            // expected control type. The field name plays no part in the lookup, so renaming a
            // field needs no change to the key. Changing a key, however, must match a control name
            // in the layout.
            this.lblTitle = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle")));
            this.PayTag = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("PayTag")));
            this.BillType = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType")));
            this.DefaultQty = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty")));
            this.BillNumberId = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId")));
            this.CheckIndex = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex")));
            this.hdnGridReadOnly = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly")));
            this.hdnMngSerial = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial")));
            this.VipCardNo = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardNo")));
            this.VipCardKl = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardKl")));
            this.vipcardtypeid = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("vipcardtypeid")));
            this.newPosBill = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("newPosBill")));
            this.GridType = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType")));
            this.PriceTrack = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack")));
            this.DoubleUnit = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit")));
            this.Costing = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing")));
            this.IfMultiCode = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode")));
            this.PrintOrder = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder")));
            this.PrintDraft = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft")));
            this.UserConfig = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig")));
            this.StartDate = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("StartDate")));
            this.EndDate = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("EndDate")));
            this.MultAtype = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype")));
            this.isini = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("isini")));
            this.VipCardNote = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("VipCardNote")));
            this.CouponNote = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("CouponNote")));
            this.PtypeCostPrice = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("PtypeCostPrice")));
            this.BtypeArAp = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("BtypeArAp")));
            this.CouponInfo = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("CouponInfo")));
            this.CouponDiscountPtype = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("CouponDiscountPtype")));
            this.CouponCashTotal00 = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("CouponCashTotal00")));
            this.UseExchangeCoupon = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("UseExchangeCoupon")));
            this.ktypeinfo = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeinfo")));
            this.btypePrint = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("btypePrint")));
            this.BeforePromoBillnumberId = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("BeforePromoBillnumberId")));
            this.PromoRuleId = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("PromoRuleId")));
            this.isyapi = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("isyapi")));
            this.yapiorderid = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("yapiorderid")));
            this.lanvatoStr = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("lanvatoStr")));
            this.MultBrand = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("MultBrand")));
            this.LanvatoBalance = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("LanvatoBalance")));
            this.HasOrderId = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("HasOrderId")));
            this.Checke = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke")));
            this.UpdateE = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE")));
            this.Checker = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker")));
            this.Tallyer = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer")));
            this.otherpanel = ((Galbenia.Windows.Controls.HPanel)(this.GetControl<Galbenia.Windows.Controls.HPanel>("otherpanel")));
            this.Tax = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax")));
            this.Discount = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Discount")));
            this.PriceType = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType")));
            this.CouponInput = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("CouponInput")));
            this.VipInput = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("VipInput")));
            this.PromoBtn = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("PromoBtn")));
            this.PromoCloseBtn = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("PromoCloseBtn")));
            this.BillAssistant = ((Galbenia.Windows.Controls.XWMenuButton)(this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant")));
            this.pmDropDown = ((Galbenia.Windows.Controls.PopupMenu)(this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown")));
            this.PricetableBtn = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("PricetableBtn")));
            this.ShowBalance = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance")));
            this.StockQtyInTime = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime")));
            this.StockPriceInfo = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("StockPriceInfo")));
            this.QueryCost = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("QueryCost")));
            this.ArlimitQuery = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("ArlimitQuery")));
            this.btypeDetail = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("btypeDetail")));
            this.ptypeDetail = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("ptypeDetail")));
            this.ShowHeadDetail = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail")));
            this.StockDistribute = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("StockDistribute")));
            this.PriceAdjust = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("PriceAdjust")));
            this.contrastMenu = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("contrastMenu")));
            this.HistoryBj = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("HistoryBj")));
            this.HistoryOrder = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("HistoryOrder")));
            this.HisSaleInof = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("HisSaleInof")));
            this.VirtualKcXj = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("VirtualKcXj")));
            this.VkInof = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("VkInof")));
            this.FyBill = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("FyBill")));
            this.btnInputGiveBill = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnInputGiveBill")));
            this.btnContactGiveBil = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnContactGiveBil")));
            this.btnUpFile = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile")));
            this.btnExplain = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnExplain")));
            this.modifyBill = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill")));
            this.RedWord = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord")));
            this.btnBillLog = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog")));
            this.btnPrintRecord = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord")));
            this.btnSendMessage1 = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage1")));
            this.btnAddPrintCount = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount")));
            this.btnBillCustom = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom")));
            this.RefreashAccountQty = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreashAccountQty")));
            this.QueryOrder = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("QueryOrder")));
            this.RefreshVirtualStock = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreshVirtualStock")));
            this.DeleteIsQtyZero = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero")));
            this.FlowPanelParent = ((Galbenia.Windows.Controls.VPanel)(this.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent")));
            this.FlowPanel = ((Galbenia.Windows.Controls.FlowPanel)(this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel")));
            this.BillDate = ((Galbenia.Windows.Controls.DateEdit)(this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate")));
            this.BillCode = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode")));
            this.Subsite = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite")));
            this.Btype = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype")));
            this.Denominated = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated")));
            this.Employee = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee")));
            this.Department = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department")));
            this.Stock = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock")));
            this.Currency = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency")));
            this.ExchangeRate = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate")));
            this.AlertDay = ((Galbenia.Windows.Controls.DateLimitEdit)(this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay")));
            this.WayBillcode = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("WayBillcode")));
            this.GoodsNumber = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("GoodsNumber")));
            this.PackWay = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("PackWay")));
            this.Tel = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Tel")));
            this.edAddress = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("edAddress")));
            this.Explain = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain")));
            this.Comment = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment")));
            this.ChargeOffTotal = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal")));
            this.NChargeOffTotal = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal")));
            this.Atypeid1CanSelect = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect")));
            this.IfInvoice = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("IfInvoice")));
            this.Contrast = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("Contrast")));
            this.entryCode = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode")));
            this.CompleteTotal = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal")));
            this.InvoiceMoney = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("InvoiceMoney")));
            this.NCompleteTotal = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal")));
            this.NInvoiceMoney = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NInvoiceMoney")));
            this.IsDiyBill = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("IsDiyBill")));
            this.DiyBillId = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("DiyBillId")));
            this.warehouseoutday = ((Galbenia.Windows.Controls.DateLimitEdit)(this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("warehouseoutday")));
            this.linkAddr = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("linkAddr")));
            this.linkMan = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("linkMan")));
            this.linkTel = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("linkTel")));
            this.IsNeedTransport = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsNeedTransport")));
            this.FlowPanel1 = ((Galbenia.Windows.Controls.FlowPanel)(this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel1")));
            this.ystotal = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("ystotal")));
            this.yftotal = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("yftotal")));
            this.yustotal = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("yustotal")));
            this.yuftotal = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("yuftotal")));
            this.ysyftotal = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("ysyftotal")));
            this.pnlList = ((Galbenia.Windows.Controls.VPanel)(this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList")));
            this.customPanel = ((Galbenia.Windows.Controls.VPanel)(this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel")));
            // The sixteen hotkeys are kept only in locals, since nothing else in this class uses
            // them after their Execute events are subscribed. Their keys run from __hotkey1 to
            // __hotkey16, and each local's number matches its key's number.
            Galbenia.Windows.Controls.Hotkey hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey hotkey3 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            Galbenia.Windows.Controls.Hotkey hotkey4 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
            Galbenia.Windows.Controls.Hotkey hotkey5 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
            Galbenia.Windows.Controls.Hotkey hotkey6 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
            Galbenia.Windows.Controls.Hotkey hotkey7 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey7");
            Galbenia.Windows.Controls.Hotkey hotkey8 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey8");
            Galbenia.Windows.Controls.Hotkey hotkey9 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey9");
            Galbenia.Windows.Controls.Hotkey hotkey10 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey10");
            Galbenia.Windows.Controls.Hotkey hotkey11 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey11");
            Galbenia.Windows.Controls.Hotkey hotkey12 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey12");
            Galbenia.Windows.Controls.Hotkey hotkey13 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey13");
            Galbenia.Windows.Controls.Hotkey hotkey14 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey14");
            Galbenia.Windows.Controls.Hotkey hotkey15 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey15");
            Galbenia.Windows.Controls.Hotkey hotkey16 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey16");
            // GridCombination's columns are fetched into numbered locals that do not follow the
            // key suffixes. For example, column6 is textColumn1, column7 to column27 are
            // xWNumberColumn1 to xWNumberColumn21, and column29 is xWNumberColumn22. When changing
            // a wiring line, match the local to its key here rather than by number.
            this.GridCombination = ((CarpaClient.Controls.FXGrid)(this.GetControl<CarpaClient.Controls.FXGrid>("GridCombination")));
            // Column keys place the owning grid's name between two copies of one separator
            // character, ahead of the column's own name. That is why GridCombination's
            // xWSelectorColumn1 and Grid's xWSelectorColumn1 resolve to different objects even
            // though they share a column name.
            Galbenia.Windows.Controls.XWSelectorColumn column1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn column2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn column3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn column4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn column5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn5");
            Galbenia.Windows.Controls.TextColumn column6 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridCombination卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn column7 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn column8 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn column9 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn column10 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn column11 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn column12 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn column13 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn column14 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn column15 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn column16 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn column17 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn column18 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn column19 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn column20 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn column21 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn15");
            Galbenia.Windows.Controls.XWNumberColumn column22 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn16");
            Galbenia.Windows.Controls.XWNumberColumn column23 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn17");
            Galbenia.Windows.Controls.XWNumberColumn column24 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn18");
            Galbenia.Windows.Controls.XWNumberColumn column25 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn19");
            Galbenia.Windows.Controls.XWNumberColumn column26 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn20");
            Galbenia.Windows.Controls.XWNumberColumn column27 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn21");
            Galbenia.Windows.Controls.DropDownColumn column28 = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍GridCombination卍dropDownColumn1");
            // Unlike most columns, this dynamic column gets no Change handler. Only its
            // BeforeNotifyConfig event is subscribed, through the library's
            // NotifyConfigEventHandler delegate rather than a generic EventHandler.
            Galbenia.Windows.Controls.XWDynamicColumn powerquerycolumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍GridCombination卍xWDynamicColumn1");
            Galbenia.Windows.Controls.XWNumberColumn column29 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn22");
            // A row-delete column exists only on GridCombination. Its Click is later routed to
            // doGridCombinationRowDeleted, the same method that handles this grid's
            // SelectedRowDeleting event.
            Galbenia.Windows.Controls.RowDeleteColumn rowdeletecolumn2 = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍GridCombination卍rowDeleteColumn1");
            // Grid's column locals continue the numbering at column30. Grid has eight selector
            // columns against GridCombination's five, plus two date columns. Its number columns
            // xWNumberColumn1 to xWNumberColumn21 land in column41 to column61, and
            // xWNumberColumn22 lands in column63.
            this.Grid = ((CarpaClient.Controls.FXGrid)(this.GetControl<CarpaClient.Controls.FXGrid>("Grid")));
            Galbenia.Windows.Controls.XWSelectorColumn column30 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn column31 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn column32 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn column33 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn column34 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.XWSelectorColumn column35 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            Galbenia.Windows.Controls.XWSelectorColumn column36 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn7");
            // The two date columns appear only on Grid. Their Change events go to
            // doProduceDateInfoChange and doValidDateChange respectively.
            Galbenia.Windows.Controls.DateColumn column37 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn column38 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn column39 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn8");
            Galbenia.Windows.Controls.TextColumn column40 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn column41 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn column42 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn column43 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn column44 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn column45 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn column46 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn column47 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn column48 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn column49 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn column50 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn column51 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn column52 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn column53 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn column54 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn column55 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            Galbenia.Windows.Controls.XWNumberColumn column56 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            Galbenia.Windows.Controls.XWNumberColumn column57 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn17");
            Galbenia.Windows.Controls.XWNumberColumn column58 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn18");
            Galbenia.Windows.Controls.XWNumberColumn column59 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn19");
            Galbenia.Windows.Controls.XWNumberColumn column60 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn20");
            Galbenia.Windows.Controls.XWNumberColumn column61 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn21");
            Galbenia.Windows.Controls.DropDownColumn column62 = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
            // This local is named powerquerycolumn3 while GridCombination's is powerquerycolumn1.
            // The gap in local numbering has no effect, because only the key selects the control.
            Galbenia.Windows.Controls.XWDynamicColumn powerquerycolumn3 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            Galbenia.Windows.Controls.XWNumberColumn column63 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn22");
            this.SerialPanel = ((Galbenia.Windows.Controls.ExpandablePageControl)(this.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel")));
            this.SerialPanelRun = ((Galbenia.Windows.Controls.Run)(this.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun")));
            this.MultAtypeSelect = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect")));
            this.Atype = ((Galbenia.Windows.Controls.XWSelectorEdit)(this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype")));
            this.TotalInmoney = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney")));
            this.Preference = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preference")));
            this.AfterPreference = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference")));
            this.btnAllDiscount = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("btnAllDiscount")));
            this.ncustomertotal = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ncustomertotal")));
            this.ShowAllDiscount = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("ShowAllDiscount")));
            this.btnInputMoney = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("btnInputMoney")));
            this.ptypeselect = ((Galbenia.Windows.Controls.HPanel)(this.GetControl<Galbenia.Windows.Controls.HPanel>("ptypeselect")));
            this.UserCodeOrFullName = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName")));
            this.QueryFilter = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter")));
            this.QueryPtype = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype")));
            this.WxGathering = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("WxGathering")));
            this.AlipayGathering = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("AlipayGathering")));
            this.PromonNames = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("PromonNames")));
            this.PromonIds = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("PromonIds")));
            this.btnLanvatoBalance = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("btnLanvatoBalance")));
            this.auditBill = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("auditBill")));
            this.auditBillProcess = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess")));
            this.btnPrintCombine = ((Galbenia.Windows.Controls.XWPrintButton)(this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintCombine")));
            this.acReportCombine = ((Galbenia.Windows.Controls.ReportAction)(this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReportCombine")));
            this.ExpressPrint = ((Galbenia.Windows.Controls.XWMenuButton)(this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("ExpressPrint")));
            this.ExpressPrintDropDown = ((Galbenia.Windows.Controls.PopupMenu)(this.GetControl<Galbenia.Windows.Controls.PopupMenu>("ExpressPrintDropDown")));
            this.ExpressPrintBegin = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("ExpressPrintBegin")));
            this.ExpressPrintSet = ((Galbenia.Windows.Controls.MenuItem)(this.GetControl<Galbenia.Windows.Controls.MenuItem>("ExpressPrintSet")));
            this.btnPrint = ((Galbenia.Windows.Controls.XWPrintButton)(this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint")));
            this.acReport = ((Galbenia.Windows.Controls.ReportAction)(this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport")));
            this.SerialPrint = ((Galbenia.Windows.Controls.XWPrintButton)(this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint")));
            // The local's suffix differs from its key's suffix; the key is what locates the
            // control. Its GetMasterData and InitDetailList events go to the serial-report
            // handlers rather than to those used by acReport and acReportCombine.
            Galbenia.Windows.Controls.ReportAction reportaction2 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrintNum = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum")));
            this.LoadAuditBill = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill")));
            this.LoadOrder = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("LoadOrder")));
            this.LoadDraft = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft")));
            this.VaildataDraft = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft")));
            this.VaildataSave = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave")));
            this.btnQueryAtype = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype")));
            this.btnQueryTransferAtype = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryTransferAtype")));
            this.btnPerformance = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("btnPerformance")));
            this.Import = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("Import")));
            this.btnQueryBill = ((Galbenia.Windows.Controls.Button)(this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill")));
            this.btnClose = ((Galbenia.Windows.Controls.CloseButton)(this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose")));
            // Every handler below is a method on this one object, taken from the form's Action
            // property. The explicit cast throws InvalidCastException if the form carries any
            // other action type. Because the cast comes before all subscriptions, such a failure
            // leaves no event wired at all.
            CombinationSaleBillAction action = ((CombinationSaleBillAction)(this.Action));
            // Within this class each event receives at most one handler, so the order of these
            // subscription lines decides nothing about the order in which handlers run.
            this.Loaded += new System.EventHandler(action.doLoaded);
            // Bill-level tax edits go to doChangeBillTax. This is separate from the per-row tax
            // columns, column20 and column54, which both use doTaxChange.
            this.Tax.Change += new System.EventHandler(action.doChangeBillTax);
            // Bill-level discount edits go to doChangeBillDiscount. The per-row discount columns,
            // column17 and column51, use doDiscountChange instead.
            this.Discount.Change += new System.EventHandler(action.doChangeBillDiscount);
            this.CouponInput.Click += new System.EventHandler(action.doCouponInput);
            // The VipInput button and hotkey6 both call doVipCardInput, so the same path runs from
            // a mouse click or a key press. A change in that method affects both triggers.
            this.VipInput.Click += new System.EventHandler(action.doVipCardInput);
            this.PromoBtn.Click += new System.EventHandler(action.DoPromoClick);
            this.PromoCloseBtn.Click += new System.EventHandler(action.DoPromoCloseClick);
            // BillAssistant's own Click goes to DoDropDownMenuClick, while the menu items are
            // subscribed one by one below. Clicking the button body and choosing an item therefore
            // run different handlers. ExpressPrint, the other menu button, gets no Click handler;
            // only its two items do.
            this.BillAssistant.Click += new System.EventHandler(action.DoDropDownMenuClick);
            this.PricetableBtn.Click += new System.EventHandler(action.ShowPriceRule);
            this.ShowBalance.Click += new System.EventHandler(action.doShowBalance);
            this.StockQtyInTime.Click += new System.EventHandler(action.doStockQtyInTime);
            this.StockPriceInfo.Click += new System.EventHandler(action.doPmPriceInfo);
            this.QueryCost.Click += new System.EventHandler(action.doShowCostInfo);
            this.ArlimitQuery.Click += new System.EventHandler(action.doArlimtQuery);
            this.btypeDetail.Click += new System.EventHandler(action.DoBtypeDetailClick);
            this.ptypeDetail.Click += new System.EventHandler(action.DoPtypeDetailClick);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.StockDistribute.Click += new System.EventHandler(action.doStockDistribute);
            this.PriceAdjust.Click += new System.EventHandler(action.doPriceAdjust);
            // This menu item and the Contrast text edit have separate entry points into the
            // action: DoContrastClick here, and DoContrastEnter for an Enter press in Contrast.
            this.contrastMenu.Click += new System.EventHandler(action.DoContrastClick);
            this.HistoryBj.Click += new System.EventHandler(action.doHistoryBj);
            this.HistoryOrder.Click += new System.EventHandler(action.doHistoryOrder);
            this.HisSaleInof.Click += new System.EventHandler(action.doShowHisSaleInfo);
            this.VirtualKcXj.Click += new System.EventHandler(action.doHistoryKcXj);
            this.VkInof.Click += new System.EventHandler(action.doShowVkInfo);
            this.FyBill.Click += new System.EventHandler(action.DoExpenseBill);
            this.btnInputGiveBill.Click += new System.EventHandler(action.doInputGiveBill);
            this.btnContactGiveBil.Click += new System.EventHandler(action.doQueryGiveBill);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnExplain.Click += new System.EventHandler(action.doBtnExplain);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.btnSendMessage1.Click += new System.EventHandler(action.doSendMessage);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.RefreashAccountQty.Click += new System.EventHandler(action.DoRefreashAccountQty);
            this.QueryOrder.Click += new System.EventHandler(action.DoQueryOrder);
            this.RefreshVirtualStock.Click += new System.EventHandler(action.RefreshVirtualStock);
            this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
            // doDataChange is the shared handler for thirteen subscriptions: BillDate, BillCode,
            // Department, AlertDay, WayBillcode, GoodsNumber, PackWay, Tel, warehouseoutday, both
            // grids, TotalInmoney and AfterPreference. Controls that need more than this generic
            // handling get their own Change handler instead, as Subsite, Btype and Stock do.
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            // Subsite gets its own handler, doStypeChange, rather than the shared doDataChange.
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            // Btype and Denominated share both of their handlers: Change goes to doBtypeChange and
            // SelectorSelected goes to doBtypeSelectorSelected. A change to either selector runs
            // the same code, and the sender argument identifies which one fired.
            this.Btype.Change += new System.EventHandler(action.doBtypeChange);
            this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
            this.Denominated.Change += new System.EventHandler(action.doBtypeChange);
            this.Denominated.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
            // Employee has its own handler, doEtypeChange, while Department, wired just after it,
            // falls back to doDataChange.
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            // The bill-level Stock selector uses doSaleKtypeChange. The per-row stock columns,
            // column1 on GridCombination and column31 on Grid, use doGridStockChange instead.
            this.Stock.Change += new System.EventHandler(action.doSaleKtypeChange);
            // Currency and ExchangeRate each get their own handler, CurrencyChange and RateChange,
            // so editing the rate directly does not go through the currency handler.
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            this.ExchangeRate.Change += new System.EventHandler(action.RateChange);
            this.AlertDay.Change += new System.EventHandler(action.doDataChange);
            this.WayBillcode.Change += new System.EventHandler(action.doDataChange);
            this.GoodsNumber.Change += new System.EventHandler(action.doDataChange);
            this.PackWay.Change += new System.EventHandler(action.doDataChange);
            // Tel takes two events: an Enter press goes to doCarriageUnitEnterPress, and ordinary
            // edits fall to the shared doDataChange. Explain and Comment below follow the same
            // two-event pattern but use their own Change handlers.
            this.Tel.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doCarriageUnitEnterPress);
            this.Tel.Change += new System.EventHandler(action.doDataChange);
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            // Among the paired totals only the N-prefixed edits are wired: NChargeOffTotal,
            // NCompleteTotal and NInvoiceMoney get Change handlers. ChargeOffTotal, CompleteTotal
            // and InvoiceMoney get none in this class.
            this.NChargeOffTotal.Change += new System.EventHandler(action.ChangeChargeOffTotal);
            this.Contrast.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoContrastEnter);
            this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.NCompleteTotal.Change += new System.EventHandler(action.doNCompleteTotalChange);
            // The bill-level NInvoiceMoney goes to doNInvoiceMoneyChange. The per-row
            // invoice-money columns, column15 and column49, use the different
            // doGridNInvoiceMoneyChange.
            this.NInvoiceMoney.Change += new System.EventHandler(action.doNInvoiceMoneyChange);
            this.warehouseoutday.Change += new System.EventHandler(action.doDataChange);
            // Each hotkeyN was resolved from the key __hotkeyN, so the layout's hotkey definition,
            // not the order of these lines, decides which key runs which handler. hotkey4 runs
            // doAuditBill while the auditBill button runs DoChechBill, and hotkey7 runs
            // doLoadDraftBill while the LoadDraft button runs doLoadDraft, so each of these
            // hotkeys and its nearby button take separate paths.
            hotkey1.Execute += new System.EventHandler(action.doSsFocus);
            hotkey2.Execute += new System.EventHandler(action.doPjtm);
            hotkey3.Execute += new System.EventHandler(action.doGridFocus);
            hotkey4.Execute += new System.EventHandler(action.doAuditBill);
            hotkey5.Execute += new System.EventHandler(action.doTmdh);
            hotkey6.Execute += new System.EventHandler(action.doVipCardInput);
            hotkey7.Execute += new System.EventHandler(action.doLoadDraftBill);
            hotkey8.Execute += new System.EventHandler(action.doChangeRowState);
            hotkey9.Execute += new System.EventHandler(action.doXyed);
            hotkey10.Execute += new System.EventHandler(action.doTmdy);
            hotkey11.Execute += new System.EventHandler(action.doJjfx);
            hotkey12.Execute += new System.EventHandler(action.doKlFocus);
            hotkey13.Execute += new System.EventHandler(action.doSelPrice);
            hotkey14.Execute += new System.EventHandler(action.doSelectGoodsNumber);
            hotkey15.Execute += new System.EventHandler(action.doGetCostPrice);
            hotkey16.Execute += new System.EventHandler(action.doGetBtypeArAp);
            // GridCombination and Grid subscribe the same handlers to CellRendering,
            // AfterDataBind, NewRecord, CellBeginEdit, RowDoubleClick, SelectionBeforeChanged,
            // SummaryChanged, Change, SelectionChanged and RowDeleting. Each of these handlers
            // therefore serves both grids, and the sender argument identifies which grid raised
            // the event.
            this.GridCombination.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.GridCombination.AfterDataBind += new System.EventHandler(action.doGridDataBind);
            this.GridCombination.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.GridCombination.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.GridCombination.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            // SelectedRowDeleting is subscribed only on this grid and carries a CancelEventArgs.
            // The same method also handles the row-delete column's Click, whose arguments are
            // RowDeleteColumnClickEventArgs. To bind to both delegate types, the method group is
            // either overloaded or takes a parameter type that both argument classes derive from.
            this.GridCombination.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doGridCombinationRowDeleted);
            this.GridCombination.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.GridCombination.SummaryChanged += new System.EventHandler(action.doSummaryChanged);
            this.GridCombination.Change += new System.EventHandler(action.doDataChange);
            this.GridCombination.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            // Both grids send RowDeleting to DoRowDeleting. Only Grid also subscribes RowDeleted,
            // to doRowDeleted, so GridCombination runs nothing from this class after a row is
            // actually removed.
            this.GridCombination.RowDeleting += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowDeletingEventArgs>(action.DoRowDeleting);
            // The first two selector columns send their changes to doGridStockChange and
            // doCargoInfoChange. Grid's column31 and column32 use the same two handlers.
            column1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            column2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCargoInfoChange);
            // On GridCombination, column3 and column4 both go to _doPtypeChange. On Grid the
            // column at the matching position, column33, goes to doCombinationPtypeChange instead,
            // and only column34 and column35 use _doPtypeChange.
            column3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action._doPtypeChange);
            column4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action._doPtypeChange);
            column5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            // The text column's DoubleClick uses a plain EventHandler and goes to selectUnit.
            // Grid's text column, column40, is wired the same way.
            column6.DoubleClick += new System.EventHandler(action.selectUnit);
            // GridCombination's number columns column7 to column27 receive the same handlers, in
            // the same order, as Grid's column41 to column61. For example, column10 and column44
            // both take doQtyChange plus InputBasicNumber on double-click. The one difference is
            // that Grid's column41 also has a DoubleClick to doQtyDblClick, which column7 lacks,
            // so keep the two blocks in step when adding a handler to either.
            column7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            // doNoCostDisplayText supplies display text for twelve columns on each grid. On this
            // grid they are column8, 9, 11, 18, 19, 21, 22 and 23, plus column24 to column27,
            // which have no other handler. A change to that method alters what all twenty-four
            // columns show.
            column8.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // column8 takes three events: GetDisplayText above, DoubleClick to doSelectPrice, and
            // Change to doCurmSalePriceChange. Grid's column42 is wired identically.
            column8.DoubleClick += new System.EventHandler(action.doSelectPrice);
            column8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            column9.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
            // column10 pairs a Change handler, doQtyChange, with a double-click entry,
            // InputBasicNumber. Typing a value and double-clicking the cell therefore run
            // different methods.
            column10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            column10.DoubleClick += new System.EventHandler(action.InputBasicNumber);
            column11.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
            column12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            column13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            column14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
            column15.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridNInvoiceMoneyChange);
            column16.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doInvoiceQtyChange);
            column17.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
            column18.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column18.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            column19.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column19.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
            column20.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
            column21.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column21.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            // column21 has its own double-click selector, doSelectCurmTaxPrice, separate from
            // column8's doSelectPrice. Each of the two price columns opens selection through its
            // own method.
            column21.DoubleClick += new System.EventHandler(action.doSelectCurmTaxPrice);
            column22.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column22.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            column23.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column23.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
            // column24 to column27 get only GetDisplayText. Editing them, if the layout allows it,
            // raises no handler from this class.
            column24.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column25.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column26.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column27.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // The drop-down column's Change goes to onSelectChange on both grids: column28 here
            // and column62 on Grid.
            column28.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.onSelectChange);
            // Both grids' dynamic columns share SaleBillAction_BeforeNotifyConfig, so that method
            // runs for configuration notices from either grid.
            powerquerycolumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // column29 is the only column on this grid whose display text comes from
            // doNoReferPriceText rather than doNoCostDisplayText. Grid's column63 mirrors it.
            column29.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoReferPriceText);
            // This second route into doGridCombinationRowDeleted means a delete started from the
            // column and one started through the grid's selected-row deletion both end in one
            // method.
            rowdeletecolumn2.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(action.doGridCombinationRowDeleted);
            // Grid's handler list repeats GridCombination's, except that it omits
            // SelectedRowDeleting and adds RowDeleted further down.
            this.Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.Grid.AfterDataBind += new System.EventHandler(action.doGridDataBind);
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.Grid.SummaryChanged += new System.EventHandler(action.doSummaryChanged);
            this.Grid.Change += new System.EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            // The only post-deletion subscription in this class, and it exists on Grid alone.
            this.Grid.RowDeleted += new System.EventHandler(action.doRowDeleted);
            this.Grid.RowDeleting += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowDeletingEventArgs>(action.DoRowDeleting);
            // column30 routes both ShortcutPress and DoubleClick to doViewOutSerial, with
            // SelectorShortcutPressEventArgs and SelectorDoubleClickEventArgs respectively. Its
            // GetDisplayText goes to doGetSNDisplayText, which lets that handler supply the text
            // shown in this column.
            column30.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            column30.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            column30.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            column31.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            column32.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCargoInfoChange);
            // The only subscription to doCombinationPtypeChange in this class. GridCombination has
            // no column wired to it.
            column33.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCombinationPtypeChange);
            column34.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action._doPtypeChange);
            column35.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action._doPtypeChange);
            column36.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            // Grid's two date columns each get a dedicated Change handler; no column on
            // GridCombination uses either handler.
            column37.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateInfoChange);
            column38.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doValidDateChange);
            // The per-row goods-number column uses doGoodsNumberChange. The bill-level GoodsNumber
            // text edit, by contrast, only feeds the shared doDataChange.
            column39.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGoodsNumberChange);
            column40.DoubleClick += new System.EventHandler(action.selectUnit);
            // The one extra subscription that Grid's number columns have over GridCombination's:
            // double-clicking this column runs doQtyDblClick.
            column41.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            column41.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            column42.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column42.DoubleClick += new System.EventHandler(action.doSelectPrice);
            column42.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            column43.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column43.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
            column44.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            column44.DoubleClick += new System.EventHandler(action.InputBasicNumber);
            column45.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column45.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
            column46.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            column47.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            column48.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
            column49.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridNInvoiceMoneyChange);
            column50.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doInvoiceQtyChange);
            column51.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
            column52.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column52.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            column53.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column53.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
            column54.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
            column55.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column55.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            column55.DoubleClick += new System.EventHandler(action.doSelectCurmTaxPrice);
            column56.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column56.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            column57.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column57.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
            column58.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column59.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column60.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column61.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            column62.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.onSelectChange);
            powerquerycolumn3.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            column63.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoReferPriceText);
            // MultAtypeSelect's Click and Atype's Change go to different methods,
            // doMultAtypeSelect and doAtypeChange. Choosing through the button and editing the
            // selector are separate paths.
            this.MultAtypeSelect.Click += new System.EventHandler(action.doMultAtypeSelect);
            this.Atype.Change += new System.EventHandler(action.doAtypeChange);
            this.TotalInmoney.Change += new System.EventHandler(action.doDataChange);
            // Preference has its own handler, doPreferenceChange, while its neighbours
            // TotalInmoney and AfterPreference use the shared doDataChange.
            this.Preference.Change += new System.EventHandler(action.doPreferenceChange);
            this.AfterPreference.Change += new System.EventHandler(action.doDataChange);
            this.btnAllDiscount.Click += new System.EventHandler(action.doAllDiscount);
            this.btnInputMoney.Click += new System.EventHandler(action.doInputGetMoney);
            // An Enter press in QueryFilter and a click on QueryPtype both run doMultQueryPtype.
            // The first passes EnterPressEventArgs and the second plain event args, so the one
            // method group binds to both delegate types.
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
            // Each gathering button has its own handler, DoGatheringWx and DoGatheringAlipay; they
            // share no code path at this level.
            this.WxGathering.Click += new System.EventHandler(action.DoGatheringWx);
            this.AlipayGathering.Click += new System.EventHandler(action.DoGatheringAlipay);
            this.btnLanvatoBalance.Click += new System.EventHandler(action.doLanvatoBalance);
            // auditBill runs DoChechBill and auditBillProcess runs DoChechBillProcess. Both are
            // separate from hotkey4's doAuditBill.
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            // The two bill report actions share doGetReportMasterData for master data but take
            // different detail-list handlers. acReportCombine uses doInitReportDetailListCombine,
            // and acReport uses doInitReportDetailList.
            this.acReportCombine.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailListCombine);
            this.acReportCombine.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // ExpressPrint's two items each get a Click handler, DoExpressPrintClick and
            // DoExpressPrintSetClick, while the ExpressPrint menu button itself is left
            // unsubscribed.
            this.ExpressPrintBegin.Click += new System.EventHandler(action.DoExpressPrintClick);
            this.ExpressPrintSet.Click += new System.EventHandler(action.DoExpressPrintSetClick);
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // The serial report action subscribes GetMasterData before InitDetailList, the reverse
            // of the other two. The order of these lines has no bearing on when the report raises
            // each event.
            reportaction2.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            reportaction2.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadOrder.Click += new System.EventHandler(action.doLoadOrder);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave share DoVaildataComSale. Any difference in behaviour
            // between the two buttons has to come from the sender argument or from state the
            // handler reads.
            this.VaildataDraft.Click += new System.EventHandler(action.DoVaildataComSale);
            this.VaildataSave.Click += new System.EventHandler(action.DoVaildataComSale);
            // btnQueryAtype and btnQueryTransferAtype likewise share doQueryAuditAtype, with only
            // the sender telling them apart.
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
            this.btnQueryTransferAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
            this.btnPerformance.Click += new System.EventHandler(action.doPerformance);
            this.Import.Click += new System.EventHandler(action.ImportData);
            this.btnQueryBill.Click += new System.EventHandler(action.doQueryBill);
        }
        
        /// <summary>
        /// Does nothing itself: every control field stays null until InitializeAction runs.
        /// </summary>
        public CombinationSaleBillForm() {
        }
    }
}
