/*
 * Looks up the retail bill form's controls by name into typed fields, then attaches their events
 * to handler methods on the form's RetailBillAction. The form keeps the control references and the
 * action holds the behaviour. InitializeAction runs in two phases: every control is fetched first,
 * and handlers are attached only afterwards, because each subscription dereferences a field or
 * local filled by a lookup. Hotkeys, grid columns and a second report action go into locals used
 * only for wiring. The two detail grids get nearly the same column handlers, so many action
 * methods serve both grids.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Vch
{
    public partial class RetailBillForm : Form
    {
        #region GetControl
        /// <summary>
        /// Each field here is assigned once, in InitializeAction, from the control whose lookup
        /// name is spelled exactly like the field, odd spellings included, so renaming a field
        /// without its lookup string still compiles but breaks the pairing. Until InitializeAction
        /// runs, each field holds its default value.
        /// </summary>
        internal HPanel HiddenPanel;
        /// <summary>
        /// InitializeAction attaches no event to any HiddenField field in this class. These
        /// controls are only resolved by name here, so whatever they hold is read or written
        /// through the field by other members.
        /// </summary>
        internal HiddenField PayTag;
        internal HiddenField EtypeUserCode;
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField newPosBill;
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
        internal HiddenField SelInfo;
        internal HiddenField RetailBillVchType;
        internal HiddenField MultAtype;
        internal HiddenField BeforePromoBillnumberId;
        internal HiddenField PromoRuleId;
        internal HiddenField RelevanceCid;
        internal HiddenField RelevanceCidIsSysrow;
        internal HiddenField RelevanceCidRate;
        /// <summary>
        /// Two text labels sit inside the run of hidden fields and are looked up in that same
        /// position. The lookup order of fields has no effect on the wiring phase, which reads only
        /// the finished fields.
        /// </summary>
        internal TextLabel VipCardNote;
        internal TextLabel CouponNote;
        internal HiddenField CouponInfo;
        internal HiddenField CouponDiscountPtype;
        internal HiddenField CouponCashTotal00;
        internal HiddenField UseExchangeCoupon;
        internal HiddenField lanvatoStr;
        internal HiddenField MultBrand;
        /// <summary>
        /// Containers and read-only labels such as HeaderPanel, Checke, UpdateE, Checker and
        /// Tallyer get no handler in InitializeAction. They are kept as fields so other members can
        /// reach them directly.
        /// </summary>
        internal HPanel HeaderPanel;
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        /// <summary>
        /// The checkbox's Change event goes to doCombinationStyleChange. It is the only header
        /// control with a handler of that name, and it sits next to the two grid fields
        /// GridCombination and Grid declared further down.
        /// </summary>
        internal CheckBox chkCombinationStyle;
        /// <summary>
        /// Bill-level Tax and Discount have their own Change handlers, doChangeBillTax and
        /// doChangeBillDiscount. These are separate from the per-row discount and tax columns,
        /// which are wired to doDiscountChange, doTaxPriceChange and related handlers.
        /// </summary>
        internal NumberEdit Tax;
        internal NumberEdit Discount;
        internal DropDownEdit PriceType;
        /// <summary>
        /// CouponInput and VipInput are click buttons; VipInput's handler doVipCardInput is also
        /// bound to the eighth hotkey, so the keyboard and the button reach the same method with
        /// different senders.
        /// </summary>
        internal Button CouponInput;
        internal Button VipInput;
        /// <summary>
        /// PromoBtn and PromoCloseBtn use separate handlers, DoPromoClick and DoPromoCloseClick,
        /// rather than one toggle, so each button's action is fixed by the wiring rather than by
        /// checking the sender.
        /// </summary>
        internal Button PromoBtn;
        internal Button PromoCloseBtn;
        /// <summary>
        /// The menu button and its popup menu get no handler of their own; only the menu items
        /// declared after them, PricetableBtn through DeleteIsQtyZero, receive Click handlers in
        /// InitializeAction.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem PricetableBtn;
        internal MenuItem PriceAdjust;
        internal MenuItem StockQtyInTime;
        internal MenuItem btnExplain;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem RefreashAccountQty;
        internal MenuItem RefreshVirtualStock;
        internal MenuItem DeleteIsQtyZero;
        /// <summary>
        /// Layout containers FlowPanelParent, FlowPanel, pnlList and customPanel are resolved but
        /// get no events here.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        /// <summary>
        /// Header editors: BillDate, BillCode and Department share the generic doDataChange, while
        /// Employee, Btype, Stock and Subsite each have a dedicated change handler. Changing which
        /// handler a header editor uses therefore changes what follows an edit, not just how the
        /// edit is recorded.
        /// </summary>
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Stock;
        internal XWSelectorEdit Subsite;
        /// <summary>
        /// Currency and ExchangeRate have separate handlers, CurrencyChange and RateChange; neither
        /// goes through doDataChange.
        /// </summary>
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        /// <summary>
        /// Explain and Comment are selector editors with both a Change handler and an EnterPress
        /// handler each.
        /// </summary>
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal TextEdit entryCode;
        /// <summary>
        /// pnlList, customPanel, DetailGridPanel and SerialPanel get no handlers in
        /// InitializeAction.
        /// </summary>
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// GridCombination and Grid are the two detail grids. Both share doSelectionBeforeChanged,
        /// doDataChange, doSummaryChanged, doGridCellBeginEdit, doCellRendering and DoRowDeleting,
        /// so those handlers must tell the grids apart from the sender if their behaviour differs.
        /// </summary>
        internal FXGrid GridCombination;
        internal HBlock DetailGridPanel;
        internal FXGrid Grid;
        /// <summary>
        /// SerialPanel and SerialPanelRun are only resolved here. The handlers tied to serial
        /// numbers are attached to Grid's first selector column and to Grid's SelectionChanged
        /// event, not to this panel.
        /// </summary>
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        /// <summary>
        /// The totals area: TotalMoney and Retail feed doDataChange, Preference feeds
        /// doSummaryChanged, and TotalInmoney has both a Change handler and an EnterPress handler.
        /// </summary>
        internal HPanel TotalPanel;
        internal NumberEdit TotalMoney;
        internal HPanel AtypePanel;
        internal NumberEdit TotalInmoney;
        internal NumberEdit Preference;
        internal NumberEdit Retail;
        internal Button btnInputMoney;
        /// <summary>
        /// Atype and MultAtypeSelect are wired separately: Atype's Change goes to doAtypeChange and
        /// the button's Click goes to doMultAtypeSelect.
        /// </summary>
        internal XWSelectorEdit Atype;
        internal Button MultAtypeSelect;
        /// <summary>
        /// PromonNames and PromonIds are resolved but get no handler here.
        /// </summary>
        internal TextLabel PromonNames;
        internal HiddenField PromonIds;
        /// <summary>
        /// In the footer, UserCodeOrFullName and paymoney get no handler. QueryFilter and
        /// QueryPtype both reach doMultQueryPtype, one by pressing Enter and the other by clicking.
        /// </summary>
        internal HPanel FooterPanel;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        /// <summary>
        /// WxGathering and AlipayGathering use separate handlers, doGatheringWx and
        /// doGatheringAlipay.
        /// </summary>
        internal Button WxGathering;
        internal Button AlipayGathering;
        internal NumberEdit paymoney;
        /// <summary>
        /// auditBill and auditBillProcess go to DoChechBill and DoChechBillProcess. The fourth
        /// hotkey goes to a different handler, doAuditBill.
        /// </summary>
        internal Button auditBill;
        internal Button auditBillProcess;
        /// <summary>
        /// btnPrint and SerialPrint are print buttons with no handler here. The report events are
        /// attached to acReport and to a second report action that is kept only in a local.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        /// <summary>
        /// As with BillAssistant, the TotherDropDown button and its otherDropDown popup get no
        /// handler; only the five menu items after them do.
        /// </summary>
        internal XWMenuButton TotherDropDown;
        internal PopupMenu otherDropDown;
        internal MenuItem ChangeConfig;
        internal MenuItem btnPosPrint;
        internal MenuItem btnWeightUp;
        internal MenuItem btnIweightUp;
        internal MenuItem btnWeightUpHelpe;
        /// <summary>
        /// posPrint and SerialPrintNum are resolved but get no events here.
        /// </summary>
        internal PosPrint posPrint;
        internal DropDownEdit SerialPrintNum;
        /// <summary>
        /// LoadAuditBill and LoadDraft go to doLoadAuditBill and doLoadDraft. The ninth hotkey goes
        /// to a different handler, doLoadDraftBill.
        /// </summary>
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        /// <summary>
        /// VaildataDraft and VaildataSave share DoVaildataRetail, so that handler has only the
        /// sender to tell a draft request from a save request.
        /// </summary>
        internal Button VaildataDraft;
        internal Button VaildataSave;
        /// <summary>
        /// btnQueryAtype and btnQueryTransferAtype share doQueryAuditAtype, so any difference
        /// between the two queries must come from the sender.
        /// </summary>
        internal Button btnQueryAtype;
        internal Button btnQueryTransferAtype;
        internal Button btnPerformance;
        internal Button btnQueryBill;
        /// <summary>
        /// btnClose gets no handler in InitializeAction.
        /// </summary>
        internal CloseButton btnClose;
        #endregion
        
        /// <summary>
        /// The debugger steps over this method because of the attribute. It runs two regions in
        /// order: every control lookup first, then every event subscription. The subscriptions read
        /// fields and locals set by the lookups, so moving a subscription above its lookup would
        /// dereference a field still at its default. Within the first region the lookups are
        /// independent, so their order among themselves has no effect here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            #region InitializeControl
            // Each GetControl call finds a control by its string name and returns it as the
            // requested type. A wrong name or type here surfaces only at run time, not at compile
            // time.
            HiddenPanel = base.GetControl<HPanel>("HiddenPanel");
            
            PayTag = base.GetControl<HiddenField>("PayTag");
            
            EtypeUserCode = base.GetControl<HiddenField>("EtypeUserCode");
            
            BillType = base.GetControl<HiddenField>("BillType");
            
            DefaultQty = base.GetControl<HiddenField>("DefaultQty");
            
            BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            
            CheckIndex = base.GetControl<HiddenField>("CheckIndex");
            
            hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
            
            newPosBill = base.GetControl<HiddenField>("newPosBill");
            
            hdnMngSerial = base.GetControl<HiddenField>("hdnMngSerial");
            
            VipCardNo = base.GetControl<HiddenField>("VipCardNo");
            
            VipCardKl = base.GetControl<HiddenField>("VipCardKl");
            
            vipcardtypeid = base.GetControl<HiddenField>("vipcardtypeid");
            
            GridType = base.GetControl<HiddenField>("GridType");
            
            PriceTrack = base.GetControl<HiddenField>("PriceTrack");
            
            DoubleUnit = base.GetControl<HiddenField>("DoubleUnit");
            
            Costing = base.GetControl<HiddenField>("Costing");
            
            IfMultiCode = base.GetControl<HiddenField>("IfMultiCode");
            
            PrintOrder = base.GetControl<HiddenField>("PrintOrder");
            
            PrintDraft = base.GetControl<HiddenField>("PrintDraft");
            
            UserConfig = base.GetControl<HiddenField>("UserConfig");
            
            SelInfo = base.GetControl<HiddenField>("SelInfo");
            
            RetailBillVchType = base.GetControl<HiddenField>("RetailBillVchType");
            
            MultAtype = base.GetControl<HiddenField>("MultAtype");
            
            BeforePromoBillnumberId = base.GetControl<HiddenField>("BeforePromoBillnumberId");
            
            PromoRuleId = base.GetControl<HiddenField>("PromoRuleId");
            
            RelevanceCid = base.GetControl<HiddenField>("RelevanceCid");
            
            RelevanceCidIsSysrow = base.GetControl<HiddenField>("RelevanceCidIsSysrow");
            
            RelevanceCidRate = base.GetControl<HiddenField>("RelevanceCidRate");
            
            VipCardNote = base.GetControl<TextLabel>("VipCardNote");
            
            CouponNote = base.GetControl<TextLabel>("CouponNote");
            
            CouponInfo = base.GetControl<HiddenField>("CouponInfo");
            
            CouponDiscountPtype = base.GetControl<HiddenField>("CouponDiscountPtype");
            
            CouponCashTotal00 = base.GetControl<HiddenField>("CouponCashTotal00");
            
            UseExchangeCoupon = base.GetControl<HiddenField>("UseExchangeCoupon");
            
            lanvatoStr = base.GetControl<HiddenField>("lanvatoStr");
            
            MultBrand = base.GetControl<HiddenField>("MultBrand");
            
            HeaderPanel = base.GetControl<HPanel>("HeaderPanel");
            
            Checke = base.GetControl<TextLabel>("Checke");
            
            UpdateE = base.GetControl<TextLabel>("UpdateE");
            
            Checker = base.GetControl<TextLabel>("Checker");
            
            Tallyer = base.GetControl<TextLabel>("Tallyer");
            
            chkCombinationStyle = base.GetControl<CheckBox>("chkCombinationStyle");
            
            Tax = base.GetControl<NumberEdit>("Tax");
            
            Discount = base.GetControl<NumberEdit>("Discount");
            
            PriceType = base.GetControl<DropDownEdit>("PriceType");
            
            CouponInput = base.GetControl<Button>("CouponInput");
            
            VipInput = base.GetControl<Button>("VipInput");
            
            PromoBtn = base.GetControl<Button>("PromoBtn");
            
            PromoCloseBtn = base.GetControl<Button>("PromoCloseBtn");
            
            BillAssistant = base.GetControl<XWMenuButton>("BillAssistant");
            
            pmDropDown = base.GetControl<PopupMenu>("pmDropDown");
            
            PricetableBtn = base.GetControl<MenuItem>("PricetableBtn");
            
            PriceAdjust = base.GetControl<MenuItem>("PriceAdjust");
            
            StockQtyInTime = base.GetControl<MenuItem>("StockQtyInTime");
            
            btnExplain = base.GetControl<MenuItem>("btnExplain");
            
            btnBillLog = base.GetControl<MenuItem>("btnBillLog");
            
            btnUpFile = base.GetControl<MenuItem>("btnUpFile");
            
            btnPrintRecord = base.GetControl<MenuItem>("btnPrintRecord");
            
            modifyBill = base.GetControl<MenuItem>("modifyBill");
            
            RedWord = base.GetControl<MenuItem>("RedWord");
            
            btnAddPrintCount = base.GetControl<MenuItem>("btnAddPrintCount");
            
            btnBillCustom = base.GetControl<MenuItem>("btnBillCustom");
            
            btnSendMessage = base.GetControl<MenuItem>("btnSendMessage");
            
            RefreashAccountQty = base.GetControl<MenuItem>("RefreashAccountQty");
            
            RefreshVirtualStock = base.GetControl<MenuItem>("RefreshVirtualStock");
            
            DeleteIsQtyZero = base.GetControl<MenuItem>("DeleteIsQtyZero");
            
            FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
            
            FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
            
            BillDate = base.GetControl<DateEdit>("BillDate");
            
            BillCode = base.GetControl<TextEdit>("BillCode");
            
            Employee = base.GetControl<XWSelectorEdit>("Employee");
            
            Department = base.GetControl<XWSelectorEdit>("Department");
            
            Btype = base.GetControl<XWSelectorEdit>("Btype");
            
            Stock = base.GetControl<XWSelectorEdit>("Stock");
            
            Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            
            Currency = base.GetControl<DropDownEdit>("Currency");
            
            ExchangeRate = base.GetControl<NumberEdit>("ExchangeRate");
            
            Explain = base.GetControl<XWSelectorEdit>("Explain");
            
            Comment = base.GetControl<XWSelectorEdit>("Comment");
            
            entryCode = base.GetControl<TextEdit>("entryCode");
            
            pnlList = base.GetControl<VPanel>("pnlList");
            
            customPanel = base.GetControl<VPanel>("customPanel");
            
            // Thirteen hotkeys are looked up by generated names and held only in locals. After
            // their Execute handlers are attached below, nothing in this class refers to them
            // again.
            Hotkey tempHotKey1 = base.GetControl<Hotkey>("__hotkey1");
            
            Hotkey tempHotKey2 = base.GetControl<Hotkey>("__hotkey2");
            
            Hotkey tempHotKey3 = base.GetControl<Hotkey>("__hotkey3");
            
            Hotkey tempHotKey4 = base.GetControl<Hotkey>("__hotkey4");
            
            Hotkey tempHotKey5 = base.GetControl<Hotkey>("__hotkey5");
            
            Hotkey tempHotKey6 = base.GetControl<Hotkey>("__hotkey6");
            
            Hotkey tempHotKey7 = base.GetControl<Hotkey>("__hotkey7");
            
            Hotkey tempHotKey8 = base.GetControl<Hotkey>("__hotkey8");
            
            Hotkey tempHotKey9 = base.GetControl<Hotkey>("__hotkey9");
            
            Hotkey tempHotKey10 = base.GetControl<Hotkey>("__hotkey10");
            
            Hotkey tempHotKey11 = base.GetControl<Hotkey>("__hotkey11");
            
            Hotkey tempHotKey12 = base.GetControl<Hotkey>("__hotkey12");
            
            Hotkey tempHotKey13 = base.GetControl<Hotkey>("__hotkey13");
            
            // Column lookups use a composite name: the grid's name and the column's own name,
            // joined by a fixed separator character. The same column name, such as
            // xWNumberColumn1, therefore exists in both grids and resolves to a different control
            // in each.
            GridCombination = base.GetControl<FXGrid>("GridCombination");
            
            XWSelectorColumn tempXWSelectorColumn1 = base.GetControl<XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn1");
            
            XWSelectorColumn tempXWSelectorColumn2 = base.GetControl<XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn2");
            
            XWSelectorColumn tempXWSelectorColumn3 = base.GetControl<XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn3");
            
            XWSelectorColumn tempXWSelectorColumn4 = base.GetControl<XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn4");
            
            XWNumberColumn tempXWNumberColumn1 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn1");
            
            XWNumberColumn tempXWNumberColumn2 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn2");
            
            XWNumberColumn tempXWNumberColumn3 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn3");
            
            XWNumberColumn tempXWNumberColumn4 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn4");
            
            XWNumberColumn tempXWNumberColumn5 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn5");
            
            XWNumberColumn tempXWNumberColumn6 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn6");
            
            TextColumn tempTextColumn1 = base.GetControl<TextColumn>("__卍GridCombination卍textColumn1");
            
            XWNumberColumn tempXWNumberColumn7 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn7");
            
            XWNumberColumn tempXWNumberColumn8 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn8");
            
            XWNumberColumn tempXWNumberColumn9 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn9");
            
            // GridCombination's fifth and sixth selector columns are both wired to doEUserChange
            // below; Grid has no counterpart wired to that handler.
            XWSelectorColumn tempXWSelectorColumn5 = base.GetControl<XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn5");
            
            XWSelectorColumn tempXWSelectorColumn6 = base.GetControl<XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn6");
            
            XWNumberColumn tempXWNumberColumn10 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn10");
            
            XWNumberColumn tempXWNumberColumn11 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn11");
            
            XWNumberColumn tempXWNumberColumn12 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn12");
            
            XWNumberColumn tempXWNumberColumn13 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn13");
            
            XWNumberColumn tempXWNumberColumn14 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn14");
            
            XWNumberColumn tempXWNumberColumn15 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn15");
            
            // One dropdown column, one dynamic column, a sixteenth number column and a row-delete
            // column end GridCombination's list. The row-delete column has no equivalent in Grid.
            DropDownColumn tempDropDownColumn1 = base.GetControl<DropDownColumn>("__卍GridCombination卍dropDownColumn1");
            
            XWDynamicColumn tempXWDynamicColumn1 = base.GetControl<XWDynamicColumn>("__卍GridCombination卍xWDynamicColumn1");
            
            XWNumberColumn tempXWNumberColumn16 = base.GetControl<XWNumberColumn>("__卍GridCombination卍xWNumberColumn16");
            
            RowDeleteColumn tempRowDeleteColumn1 = base.GetControl<RowDeleteColumn>("__卍GridCombination卍rowDeleteColumn1");
            
            DetailGridPanel = base.GetControl<HBlock>("DetailGridPanel");
            
            Grid = base.GetControl<FXGrid>("Grid");
            
            // The local counters run on from GridCombination's, so names are offset from the
            // lookup names. For example, tempXWSelectorColumn7 is Grid's xWSelectorColumn1 (offset
            // 6), and tempXWNumberColumn17 is Grid's xWNumberColumn1 (offset 16). So
            // tempXWNumberColumn23, which gets the double-click handler, is Grid's
            // xWNumberColumn7.
            XWSelectorColumn tempXWSelectorColumn7 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            
            XWSelectorColumn tempXWSelectorColumn8 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            
            XWSelectorColumn tempXWSelectorColumn9 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            
            XWSelectorColumn tempXWSelectorColumn10 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            
            XWSelectorColumn tempXWSelectorColumn11 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            
            XWSelectorColumn tempXWSelectorColumn12 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            
            // Grid has two date columns that GridCombination lacks; they are wired to
            // doProduceDateInfoChange and doValidDateChange.
            DateColumn tempDateColumn1 = base.GetControl<DateColumn>("__卍Grid卍dateColumn1");
            
            DateColumn tempDateColumn2 = base.GetControl<DateColumn>("__卍Grid卍dateColumn2");
            
            XWNumberColumn tempXWNumberColumn17 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            
            XWNumberColumn tempXWNumberColumn18 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            
            XWNumberColumn tempXWNumberColumn19 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            
            XWNumberColumn tempXWNumberColumn20 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            
            XWNumberColumn tempXWNumberColumn21 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            
            XWNumberColumn tempXWNumberColumn22 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            
            TextColumn tempTextColumn2 = base.GetControl<TextColumn>("__卍Grid卍textColumn1");
            
            XWNumberColumn tempXWNumberColumn23 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            
            XWNumberColumn tempXWNumberColumn24 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            
            XWNumberColumn tempXWNumberColumn25 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            
            XWNumberColumn tempXWNumberColumn26 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            
            XWNumberColumn tempXWNumberColumn27 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            
            XWNumberColumn tempXWNumberColumn28 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            
            XWNumberColumn tempXWNumberColumn29 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            
            XWNumberColumn tempXWNumberColumn30 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            
            XWNumberColumn tempXWNumberColumn31 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            
            DropDownColumn tempDropDownColumn2 = base.GetControl<DropDownColumn>("__卍Grid卍dropDownColumn1");
            
            XWDynamicColumn tempXWDynamicColumn2 = base.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            
            XWNumberColumn tempXWNumberColumn32 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            
            // SerialPanelRun is resolved in the same way as the panels, even though its type is
            // Run.
            SerialPanel = base.GetControl<ExpandablePageControl>("SerialPanel");
            
            SerialPanelRun = base.GetControl<Run>("SerialPanelRun");
            
            TotalPanel = base.GetControl<HPanel>("TotalPanel");
            
            TotalMoney = base.GetControl<NumberEdit>("TotalMoney");
            
            AtypePanel = base.GetControl<HPanel>("AtypePanel");
            
            TotalInmoney = base.GetControl<NumberEdit>("TotalInmoney");
            
            Preference = base.GetControl<NumberEdit>("Preference");
            
            Retail = base.GetControl<NumberEdit>("Retail");
            
            btnInputMoney = base.GetControl<Button>("btnInputMoney");
            
            Atype = base.GetControl<XWSelectorEdit>("Atype");
            
            MultAtypeSelect = base.GetControl<Button>("MultAtypeSelect");
            
            PromonNames = base.GetControl<TextLabel>("PromonNames");
            
            PromonIds = base.GetControl<HiddenField>("PromonIds");
            
            FooterPanel = base.GetControl<HPanel>("FooterPanel");
            
            UserCodeOrFullName = base.GetControl<DropDownEdit>("UserCodeOrFullName");
            
            QueryFilter = base.GetControl<TextEdit>("QueryFilter");
            
            QueryPtype = base.GetControl<Button>("QueryPtype");
            
            WxGathering = base.GetControl<Button>("WxGathering");
            
            AlipayGathering = base.GetControl<Button>("AlipayGathering");
            
            paymoney = base.GetControl<NumberEdit>("paymoney");
            
            auditBill = base.GetControl<Button>("auditBill");
            
            auditBillProcess = base.GetControl<Button>("auditBillProcess");
            
            btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            
            acReport = base.GetControl<ReportAction>("acReport");
            
            SerialPrint = base.GetControl<XWPrintButton>("SerialPrint");
            
            // A second ReportAction is fetched into a local only. It receives GetMasterData and
            // InitDetailList handlers but, unlike acReport, no BeforeExecute handler.
            ReportAction tempReportAction1 = base.GetControl<ReportAction>("__reportAction1");
            
            TotherDropDown = base.GetControl<XWMenuButton>("TotherDropDown");
            
            otherDropDown = base.GetControl<PopupMenu>("otherDropDown");
            
            ChangeConfig = base.GetControl<MenuItem>("ChangeConfig");
            
            btnPosPrint = base.GetControl<MenuItem>("btnPosPrint");
            
            btnWeightUp = base.GetControl<MenuItem>("btnWeightUp");
            
            btnIweightUp = base.GetControl<MenuItem>("btnIweightUp");
            
            btnWeightUpHelpe = base.GetControl<MenuItem>("btnWeightUpHelpe");
            
            posPrint = base.GetControl<PosPrint>("posPrint");
            
            SerialPrintNum = base.GetControl<DropDownEdit>("SerialPrintNum");
            
            LoadAuditBill = base.GetControl<Button>("LoadAuditBill");
            
            LoadDraft = base.GetControl<Button>("LoadDraft");
            
            VaildataDraft = base.GetControl<Button>("VaildataDraft");
            
            VaildataSave = base.GetControl<Button>("VaildataSave");
            
            btnQueryAtype = base.GetControl<Button>("btnQueryAtype");
            
            btnQueryTransferAtype = base.GetControl<Button>("btnQueryTransferAtype");
            
            btnPerformance = base.GetControl<Button>("btnPerformance");
            
            btnQueryBill = base.GetControl<Button>("btnQueryBill");
            
            btnClose = base.GetControl<CloseButton>("btnClose");
            #endregion
            #region InitializeEvent
            // The explicit cast throws InvalidCastException if the form's Action is some other
            // type. Every handler below is a method of this one action instance, so state the
            // handlers share lives on the action rather than on the form.
            RetailBillAction tempThis = (RetailBillAction)this.Action;
            
            // Form-level events: Change goes to doFormChange, Closing to doFormClose (whose
            // CancelEventArgs lets it keep the form open), and Loaded to doLoaded.
            base.Change += new EventHandler(tempThis.doFormChange);
            
            base.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(tempThis.doFormClose);
            
            base.Loaded += new EventHandler(tempThis.doLoaded);
            
            chkCombinationStyle.Change += new EventHandler(tempThis.doCombinationStyleChange);
            
            Tax.Change += new EventHandler(tempThis.doChangeBillTax);
            
            Discount.Change += new EventHandler(tempThis.doChangeBillDiscount);
            
            CouponInput.Click += new EventHandler(tempThis.doCouponInput);
            
            VipInput.Click += new EventHandler(tempThis.doVipCardInput);
            
            PromoBtn.Click += new EventHandler(tempThis.DoPromoClick);
            
            PromoCloseBtn.Click += new EventHandler(tempThis.DoPromoCloseClick);
            
            // Each BillAssistant menu item gets its own Click handler; none of them is shared with
            // another control in this method.
            PricetableBtn.Click += new EventHandler(tempThis.ShowPriceRule);
            
            PriceAdjust.Click += new EventHandler(tempThis.doPriceAdjust);
            
            StockQtyInTime.Click += new EventHandler(tempThis.doStockQtyInTime);
            
            btnExplain.Click += new EventHandler(tempThis.doBtnExplain);
            
            btnBillLog.Click += new EventHandler(tempThis.dobtnBillLog);
            
            btnUpFile.Click += new EventHandler(tempThis.DoUpFile);
            
            btnPrintRecord.Click += new EventHandler(tempThis.dobtnPrintRecord);
            
            modifyBill.Click += new EventHandler(tempThis.doModiBill);
            
            RedWord.Click += new EventHandler(tempThis.doRedWord);
            
            btnAddPrintCount.Click += new EventHandler(tempThis.doAddPrintCount);
            
            btnBillCustom.Click += new EventHandler(tempThis.doBillCustom);
            
            btnSendMessage.Click += new EventHandler(tempThis.doSendMessage);
            
            RefreashAccountQty.Click += new EventHandler(tempThis.DoRefreashAccountQty);
            
            RefreshVirtualStock.Click += new EventHandler(tempThis.RefreshVirtualStock);
            
            DeleteIsQtyZero.Click += new EventHandler(tempThis.DoDeleteIsQtyZero);
            
            // BillDate and BillCode share doDataChange with Department, both grids' Change,
            // TotalMoney and Retail.
            BillDate.Change += new EventHandler(tempThis.doDataChange);
            
            BillCode.Change += new EventHandler(tempThis.doDataChange);
            
            Employee.Change += new EventHandler(tempThis.doEtypeChange);
            
            Department.Change += new EventHandler(tempThis.doDataChange);
            
            Btype.Change += new EventHandler(tempThis.doBtypeChange);
            
            // Btype has two handlers: doBtypeChange on Change, and doBtypeSelectorSelected on
            // SelectorSelected, which carries the selection in its event arguments.
            Btype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(tempThis.doBtypeSelectorSelected);
            
            Stock.Change += new EventHandler(tempThis.doKtypeChange);
            
            Subsite.Change += new EventHandler(tempThis.doStypeChange);
            
            Currency.Change += new EventHandler(tempThis.CurrencyChange);
            
            ExchangeRate.Change += new EventHandler(tempThis.RateChange);
            
            // Explain and Comment each pair a Change handler with an EnterPress handler, so typing
            // and confirming with Enter follow different paths.
            Explain.Change += new EventHandler(tempThis.doExpDataChange);
            
            Explain.EnterPress += new EventHandler<EnterPressEventArgs>(tempThis.doExpEnterPress);
            
            Comment.Change += new EventHandler(tempThis.doComDataChange);
            
            Comment.EnterPress += new EventHandler<EnterPressEventArgs>(tempThis.doComEnterPress);
            
            // entryCode responds only to Enter, through DoEntryCodeEnter; it has no Change
            // handler.
            entryCode.EnterPress += new EventHandler<EnterPressEventArgs>(tempThis.DoEntryCodeEnter);
            
            // Hotkeys one through thirteen run doSsFocus, doPjtm, doGridFocus, doAuditBill, doF8,
            // doSx, doChangeRowState, doVipCardInput, doLoadDraftBill, doPjtm, doKlFocus,
            // doSelPrice and doSelectGoodsNumber.
            tempHotKey1.Execute += new EventHandler(tempThis.doSsFocus);
            
            // The second and tenth hotkeys both run doPjtm, so two key bindings trigger the same
            // action.
            tempHotKey2.Execute += new EventHandler(tempThis.doPjtm);
            
            tempHotKey3.Execute += new EventHandler(tempThis.doGridFocus);
            
            tempHotKey4.Execute += new EventHandler(tempThis.doAuditBill);
            
            tempHotKey5.Execute += new EventHandler(tempThis.doF8);
            
            tempHotKey6.Execute += new EventHandler(tempThis.doSx);
            
            tempHotKey7.Execute += new EventHandler(tempThis.doChangeRowState);
            
            // The eighth hotkey shares doVipCardInput with VipInput's Click.
            tempHotKey8.Execute += new EventHandler(tempThis.doVipCardInput);
            
            tempHotKey9.Execute += new EventHandler(tempThis.doLoadDraftBill);
            
            tempHotKey10.Execute += new EventHandler(tempThis.doPjtm);
            
            tempHotKey11.Execute += new EventHandler(tempThis.doKlFocus);
            
            tempHotKey12.Execute += new EventHandler(tempThis.doSelPrice);
            
            tempHotKey13.Execute += new EventHandler(tempThis.doSelectGoodsNumber);
            
            // GridCombination's cancelable SelectedRowDeleting goes to
            // doGridCombinationRowDeleted. The handler runs before the row is removed and can stop
            // the deletion through the CancelEventArgs, whatever its name suggests.
            GridCombination.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(tempThis.doGridCombinationRowDeleted);
            
            // SelectionBeforeChanged, Change, SummaryChanged, CellBeginEdit and CellRendering
            // reuse the handlers Grid uses for the same events.
            GridCombination.SelectionBeforeChanged += new EventHandler(tempThis.doSelectionBeforeChanged);
            
            GridCombination.Change += new EventHandler(tempThis.doDataChange);
            
            GridCombination.SummaryChanged += new EventHandler(tempThis.doSummaryChanged);
            
            GridCombination.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(tempThis.doGridCellBeginEdit);
            
            GridCombination.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(tempThis.doCellRendering);
            
            // Both grids send RowDeleting to DoRowDeleting in addition to their own
            // SelectedRowDeleting handlers, so a row deletion can pass through two handlers before
            // a row is removed.
            GridCombination.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(tempThis.DoRowDeleting);
            
            // GridCombination's columns, in order: the first selector goes to doCargoInfoChange,
            // the second and third to doPtypeChange, the fourth to doItemChange, then number
            // columns one to six go to price, total, discount, discounted price, tax price and tax
            // total handlers.
            tempXWSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doCargoInfoChange);
            
            // The second and third selector columns share doPtypeChange, which is also used by
            // Grid's fourth and fifth selector columns.
            tempXWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doPtypeChange);
            
            tempXWSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doPtypeChange);
            
            tempXWSelectorColumn4.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doItemChange);
            
            tempXWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doPriceChange);
            
            tempXWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doTotalChange);
            
            tempXWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doDiscountChange);
            
            tempXWNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doDiscountPriceChange);
            
            tempXWNumberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doTaxPriceChange);
            
            tempXWNumberColumn6.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doTaxTotalChange);
            
            // The text column reacts to a double click, through selectUnit, rather than to Change;
            // Grid's text column is wired the same way.
            tempTextColumn1.DoubleClick += new EventHandler(tempThis.selectUnit);
            
            // Number columns seven to fifteen go to doMQtyChange, doCurmSalePriceChange and
            // doNSaleTotalChange, then after the two selector columns to doQtyChange,
            // doNSalePriceChange, doUnitRateChange, doNQtyChange, doCurmDiscountPriceChange and
            // doNTotalChange.
            tempXWNumberColumn7.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doMQtyChange);
            
            tempXWNumberColumn8.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doCurmSalePriceChange);
            
            tempXWNumberColumn9.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doNSaleTotalChange);
            
            // Both selector columns share doEUserChange.
            tempXWSelectorColumn5.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doEUserChange);
            
            tempXWSelectorColumn6.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doEUserChange);
            
            tempXWNumberColumn10.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doQtyChange);
            
            tempXWNumberColumn11.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doNSalePriceChange);
            
            tempXWNumberColumn12.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doUnitRateChange);
            
            tempXWNumberColumn13.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doNQtyChange);
            
            tempXWNumberColumn14.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doCurmDiscountPriceChange);
            
            tempXWNumberColumn15.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doNTotalChange);
            
            // The dropdown column goes to onSelectChange, the dynamic column's BeforeNotifyConfig
            // to SaleBillAction_BeforeNotifyConfig, and the sixteenth number column supplies
            // display text through doNoReferPriceText. Grid repeats all three.
            tempDropDownColumn1.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.onSelectChange);
            
            tempXWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(tempThis.SaleBillAction_BeforeNotifyConfig);
            
            tempXWNumberColumn16.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(tempThis.doNoReferPriceText);
            
            // The row-delete column's Click reuses the handler of the grid's SelectedRowDeleting.
            // That handler's second parameter must be a type that both CancelEventArgs and
            // RowDeleteColumnClickEventArgs convert to, so it can use members of only one of them
            // only after a type check.
            tempRowDeleteColumn1.Click += new EventHandler<RowDeleteColumnClickEventArgs>(tempThis.doGridCombinationRowDeleted);
            
            // Grid alone has NewRecord, RowDoubleClick, RowDeleted and SelectionChanged handlers;
            // GridCombination gets none of these.
            Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(tempThis.doNewRecord);
            
            Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(tempThis.doGridCellBeginEdit);
            
            Grid.RowDoubleClick += new EventHandler(tempThis.doDisplayRowSerial);
            
            Grid.SelectionBeforeChanged += new EventHandler(tempThis.doSelectionBeforeChanged);
            
            Grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(tempThis.doCellRendering);
            
            Grid.Change += new EventHandler(tempThis.doDataChange);
            
            Grid.SummaryChanged += new EventHandler(tempThis.doSummaryChanged);
            
            // Grid has a handler after deletion, doDetailGridRowDeleted on RowDeleted, and a
            // cancelable one before it, doDetailGridRowDeleting on SelectedRowDeleting.
            Grid.RowDeleted += new EventHandler(tempThis.doDetailGridRowDeleted);
            
            Grid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(tempThis.doDetailGridRowDeleting);
            
            // Each selection change on Grid runs doLoadSerial.
            Grid.SelectionChanged += new EventHandler(tempThis.doLoadSerial);
            
            Grid.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(tempThis.DoRowDeleting);
            
            // Grid's first selector column has four handlers. ShortcutPress and DoubleClick share
            // doViewOutSerial despite different argument types, GetDisplayText formats the cell
            // through doGetSNDisplayText, and SelectorSelected goes to doGetSerialCellValue.
            tempXWSelectorColumn7.ShortcutPress += new EventHandler<SelectorShortcutPressEventArgs>(tempThis.doViewOutSerial);
            
            tempXWSelectorColumn7.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(tempThis.doGetSNDisplayText);
            
            tempXWSelectorColumn7.DoubleClick += new EventHandler<SelectorDoubleClickEventArgs>(tempThis.doViewOutSerial);
            
            tempXWSelectorColumn7.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(tempThis.doGetSerialCellValue);
            
            // Because of that extra first column, Grid's handlers sit one selector further along
            // than GridCombination's: doCargoInfoChange is on Grid's second selector column rather
            // than its first.
            tempXWSelectorColumn8.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doCargoInfoChange);
            
            // doCombinationPtypeChange is attached only here, to Grid's third selector column.
            tempXWSelectorColumn9.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doCombinationPtypeChange);
            
            tempXWSelectorColumn10.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doPtypeChange);
            
            tempXWSelectorColumn11.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doPtypeChange);
            
            tempXWSelectorColumn12.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doItemChange);
            
            tempDateColumn1.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doProduceDateInfoChange);
            
            tempDateColumn2.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doValidDateChange);
            
            // Grid's number columns one to six receive the same six handlers, in the same order,
            // as GridCombination's.
            tempXWNumberColumn17.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doPriceChange);
            
            tempXWNumberColumn18.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doTotalChange);
            
            tempXWNumberColumn19.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doDiscountChange);
            
            tempXWNumberColumn20.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doDiscountPriceChange);
            
            tempXWNumberColumn21.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doTaxPriceChange);
            
            tempXWNumberColumn22.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doTaxTotalChange);
            
            tempTextColumn2.DoubleClick += new EventHandler(tempThis.selectUnit);
            
            // This column, Grid's xWNumberColumn7, has both a double-click handler, doQtyDblClick,
            // and the doMQtyChange Change handler; its GridCombination counterpart has only the
            // Change handler.
            tempXWNumberColumn23.DoubleClick += new EventHandler(tempThis.doQtyDblClick);
            
            tempXWNumberColumn23.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doMQtyChange);
            
            tempXWNumberColumn24.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doCurmSalePriceChange);
            
            tempXWNumberColumn25.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doNSaleTotalChange);
            
            // With no selector columns wired to doEUserChange in Grid, doQtyChange follows
            // directly after doNSaleTotalChange in Grid's wiring.
            tempXWNumberColumn26.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doQtyChange);
            
            tempXWNumberColumn27.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doNSalePriceChange);
            
            tempXWNumberColumn28.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doUnitRateChange);
            
            tempXWNumberColumn29.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doNQtyChange);
            
            tempXWNumberColumn30.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doCurmDiscountPriceChange);
            
            tempXWNumberColumn31.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.doNTotalChange);
            
            tempDropDownColumn2.Change += new EventHandler<ColumnChangeEventArgs>(tempThis.onSelectChange);
            
            tempXWDynamicColumn2.BeforeNotifyConfig += new NotifyConfigEventHandler(tempThis.SaleBillAction_BeforeNotifyConfig);
            
            tempXWNumberColumn32.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(tempThis.doNoReferPriceText);
            
            // TotalMoney and Retail record edits through doDataChange; Preference instead goes to
            // doSummaryChanged, the handler both grids use for SummaryChanged.
            TotalMoney.Change += new EventHandler(tempThis.doDataChange);
            
            TotalInmoney.Change += new EventHandler(tempThis.doTotalInmoneyChanged);
            
            // Pressing Enter in TotalInmoney calls doVaildataSaveClick, separately from
            // doTotalInmoneyChanged, which handles its Change.
            TotalInmoney.EnterPress += new EventHandler<EnterPressEventArgs>(tempThis.doVaildataSaveClick);
            
            Preference.Change += new EventHandler(tempThis.doSummaryChanged);
            
            Retail.Change += new EventHandler(tempThis.doDataChange);
            
            // btnInputMoney opens doInputGetMoney.
            btnInputMoney.Click += new EventHandler(tempThis.doInputGetMoney);
            
            Atype.Change += new EventHandler(tempThis.doAtypeChange);
            
            MultAtypeSelect.Click += new EventHandler(tempThis.doMultAtypeSelect);
            
            // The filter box's Enter and the query button's Click share doMultQueryPtype. That
            // handler's second parameter must accept both EnterPressEventArgs and the plain
            // EventArgs of Click.
            QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(tempThis.doMultQueryPtype);
            
            QueryPtype.Click += new EventHandler(tempThis.doMultQueryPtype);
            
            WxGathering.Click += new EventHandler(tempThis.doGatheringWx);
            
            AlipayGathering.Click += new EventHandler(tempThis.doGatheringAlipay);
            
            // The two audit buttons use different handlers.
            auditBill.Click += new EventHandler(tempThis.DoChechBill);
            
            auditBillProcess.Click += new EventHandler(tempThis.DoChechBillProcess);
            
            // acReport takes detail rows from doInitReportDetailList and master data from
            // doGetReportMasterData, and doReportBeforeExecute can cancel the report before it
            // runs.
            acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(tempThis.doInitReportDetailList);
            
            acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(tempThis.doGetReportMasterData);
            
            acReport.BeforeExecute += new EventHandler<System.ComponentModel.CancelEventArgs>(tempThis.doReportBeforeExecute);
            
            // The second report action's handlers are the serial variants,
            // doGetSerialReportMasterData and doInitSerialReportDetailList.
            tempReportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(tempThis.doGetSerialReportMasterData);
            
            tempReportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(tempThis.doInitSerialReportDetailList);
            
            // The otherDropDown menu items go to doChangeConfig, doConfig, doWeightUpConfig,
            // doIweightUp and doWeightUpHelpe.
            ChangeConfig.Click += new EventHandler(tempThis.doChangeConfig);
            
            btnPosPrint.Click += new EventHandler(tempThis.doConfig);
            
            btnWeightUp.Click += new EventHandler(tempThis.doWeightUpConfig);
            
            btnIweightUp.Click += new EventHandler(tempThis.doIweightUp);
            
            btnWeightUpHelpe.Click += new EventHandler(tempThis.doWeightUpHelpe);
            
            LoadAuditBill.Click += new EventHandler(tempThis.doLoadAuditBill);
            
            LoadDraft.Click += new EventHandler(tempThis.doLoadDraft);
            
            // VaildataDraft and VaildataSave are both subscribed to DoVaildataRetail.
            VaildataDraft.Click += new EventHandler(tempThis.DoVaildataRetail);
            
            VaildataSave.Click += new EventHandler(tempThis.DoVaildataRetail);
            
            // btnQueryAtype and btnQueryTransferAtype are both subscribed to doQueryAuditAtype.
            btnQueryAtype.Click += new EventHandler(tempThis.doQueryAuditAtype);
            
            btnQueryTransferAtype.Click += new EventHandler(tempThis.doQueryAuditAtype);
            
            // btnPerformance and btnQueryBill each have a handler of their own.
            btnPerformance.Click += new EventHandler(tempThis.doPerformance);
            
            btnQueryBill.Click += new EventHandler(tempThis.doQueryBill);
            #endregion
        }
    }
}
