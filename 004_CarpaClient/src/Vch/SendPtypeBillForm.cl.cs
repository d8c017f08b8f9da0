/*
 * Connects a bill-entry form's named controls to typed fields and sends their events to a single
 * action object. InitializeAction first looks up each control by its string name with GetControl.
 * Most results go into internal fields, while hotkeys, grid columns and a second report action
 * stay as locals because they are needed only for wiring. It then casts the form's Action to
 * SendPtypeBillAction and subscribes that object's methods to form, header, menu, grid, column,
 * report and button events. Several controls share one handler, so changing such a handler changes
 * the behavior of every control bound to it.
 */
namespace CarpaClient.Vch
{
  using Galbenia.Windows.Controls;
  
  
  /// <summary>
  /// Holds internal references to the form's controls so other code in the same assembly can reach
  /// them through fields instead of by name. Every field stays null until InitializeAction assigns
  /// it, because the constructor assigns nothing.
  /// </summary>
  public class SendPtypeBillForm : Form
  {
    
    /// <summary>
    /// Resolved by the name "lblTitle" and given no handler here. Each field in this class and the
    /// string passed to GetControl for it use the same name, and the two must be kept in step when
    /// either is renamed.
    /// </summary>
    internal Label lblTitle;
    
    /// <summary>
    /// BillType and the HiddenField controls that follow, down to isini, are only looked up in this
    /// file and get no event subscriptions. Whatever values they hold are read or written by code
    /// outside this class.
    /// </summary>
    internal HiddenField BillType;
    
    internal HiddenField DefaultQty;
    
    internal HiddenField BillNumberId;
    
    internal HiddenField CheckIndex;
    
    /// <summary>
    /// hdnGridReadOnly and hdnMngSerial are wired no differently from the other hidden fields:
    /// resolved by name and left without handlers.
    /// </summary>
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
    /// StartDate and EndDate are typed HiddenField, unlike the DateEdit BillDate. No Change handler
    /// is attached to them, so setting them never reaches doDataChange.
    /// </summary>
    internal HiddenField StartDate;
    
    internal HiddenField EndDate;
    
    internal HiddenField MultAtype;
    
    internal HiddenField isini;
    
    /// <summary>
    /// VipCardNote, PtypeCostPrice and BtypeArAp are TextLabel controls declared among the hidden
    /// fields. None of them gets a handler in InitializeAction.
    /// </summary>
    internal TextLabel VipCardNote;
    
    internal TextLabel PtypeCostPrice;
    
    internal TextLabel BtypeArAp;
    
    /// <summary>
    /// ktypeinfo through yapiorderid are further hidden fields resolved after the three labels.
    /// They follow the same rule: lookup only, no subscriptions.
    /// </summary>
    internal HiddenField ktypeinfo;
    
    internal HiddenField btypePrint;
    
    internal HiddenField isom;
    
    internal HiddenField HiddenPromotionMsg;
    
    internal HiddenField BeforePromoBillnumberId;
    
    internal HiddenField PromoRuleId;
    
    internal HiddenField isyapi;
    
    internal HiddenField yapiorderid;
    
    /// <summary>
    /// Checke, UpdateE, Checker and Tallyer are display labels with no handlers attached here.
    /// Their names are used exactly as the markup names them.
    /// </summary>
    internal TextLabel Checke;
    
    internal TextLabel UpdateE;
    
    internal TextLabel Checker;
    
    internal TextLabel Tallyer;
    
    /// <summary>
    /// Container panel. It is resolved so other code can reach it, but no event of it is
    /// subscribed.
    /// </summary>
    internal HPanel otherpanel;
    
    /// <summary>
    /// The header Tax editor routes its Change event to doChangeBillTax. Per-row tax in the grid
    /// goes through the column 14 handler doTaxChange instead, so the two paths are separate.
    /// </summary>
    internal NumberEdit Tax;
    
    /// <summary>
    /// The header Discount editor goes to doChangeBillDiscount. The grid's discount column (number
    /// column 11) goes to doDiscountChange, so header and row discount edits arrive in different
    /// methods.
    /// </summary>
    internal NumberEdit Discount;
    
    /// <summary>
    /// Its click runs doAllDiscount. The ShowAllDiscount text editor next to it has no handler, so
    /// typing into it triggers nothing from this wiring.
    /// </summary>
    internal Button btnAllDiscount;
    
    internal TextEdit ShowAllDiscount;
    
    /// <summary>
    /// PriceType is resolved but not subscribed, so changing the selected price type raises nothing
    /// into the action through this file. Hotkey 11, bound to doSelPrice, is a separate entry
    /// point.
    /// </summary>
    internal DropDownEdit PriceType;
    
    /// <summary>
    /// A click on BillAssistant itself runs DoDropDownMenuClick. The items of its popup are wired
    /// one by one below, and each item has its own Click handler.
    /// </summary>
    internal XWMenuButton BillAssistant;
    
    /// <summary>
    /// The popup menu object gets no handler. Only its MenuItem children do.
    /// </summary>
    internal PopupMenu pmDropDown;
    
    /// <summary>
    /// Each MenuItem from PricetableBtn down to DeleteIsQtyZero is bound to a different action
    /// method, and no two of them share one. Adding a menu entry therefore needs both a field here
    /// and its own subscription in InitializeAction.
    /// </summary>
    internal MenuItem PricetableBtn;
    
    internal MenuItem StockQtyInTime;
    
    internal MenuItem StockPriceInfo;
    
    internal MenuItem ArlimitQuery;
    
    internal MenuItem btypeDetail;
    
    internal MenuItem ptypeDetail;
    
    internal MenuItem ShowHeadDetail;
    
    internal MenuItem StockDistribute;
    
    /// <summary>
    /// Three import controls exist: this menu item (doImportBill), the btnImport menu item
    /// (doImport) and the Import button (ImportData). They reach three different handlers and must
    /// not be mixed up when rewiring.
    /// </summary>
    internal MenuItem ImportBill;
    
    internal MenuItem PriceAdjust;

    /// <summary>
    /// Runs DoContrastClick. The Contrast text editor's Enter key goes to a different method,
    /// DoContrastEnter.
    /// </summary>
    internal MenuItem contrastMenu;

    internal MenuItem HistoryBj;

    internal MenuItem HistoryOrder;

    internal MenuItem HisSaleInof;

    internal MenuItem VirtualKcXj;

    internal MenuItem VkInof;
    
    internal MenuItem FyBill;
    
    internal MenuItem btnUpFile;
    
    internal MenuItem btnExplain;
    
    internal MenuItem modifyBill;
    
    internal MenuItem RedWord;
    
    internal MenuItem btnBillLog;
    
    internal MenuItem btnPrintRecord;
    
    internal MenuItem btnImport;
    
    internal MenuItem LoadQuoteAskBill;
    
    internal MenuItem btnSendMessage1;
    
    internal MenuItem btnAddPrintCount;
    
    internal MenuItem btnBillCustom;

    /// <summary>
    /// The spelling RefreashAccountQty is used as it stands, both for this field and for the
    /// control name. Its handler is DoRefreashAccountQty.
    /// </summary>
    internal MenuItem RefreashAccountQty;

    internal MenuItem QueryOrder;

    /// <summary>
    /// This form field and the action method it is wired to are both called RefreshVirtualStock.
    /// They are different members on different objects: the field holds a MenuItem on the form, and
    /// the method lives on the action.
    /// </summary>
    internal MenuItem RefreshVirtualStock;

    internal MenuItem ProduceModel;

    internal MenuItem DeleteIsQtyZero;

    /// <summary>
    /// Layout containers for the header editors. They are resolved but carry no subscriptions.
    /// </summary>
    internal VPanel FlowPanelParent;
    
    internal FlowPanel FlowPanel;
    
    /// <summary>
    /// BillDate and BillCode both feed doDataChange, the general change handler that also serves
    /// Department, AlertDay, WayBillcode, GoodsNumber, PackWay, Tel, warehouseoutday and the grid's
    /// Change event.
    /// </summary>
    internal DateEdit BillDate;
    
    internal TextEdit BillCode;
    
    /// <summary>
    /// Subsite changes go to doStypeChange, not to the shared doDataChange.
    /// </summary>
    internal XWSelectorEdit Subsite;
    
    /// <summary>
    /// Btype and Denominated share both doBtypeChange and doBtypeSelectorSelected. Any difference
    /// in handling between the two selectors has to come from the sender argument.
    /// </summary>
    internal XWSelectorEdit Btype;
    
    internal XWSelectorEdit Denominated;
    
    /// <summary>
    /// Employee changes run doEtypeChange. Department, declared next, uses the shared doDataChange
    /// instead.
    /// </summary>
    internal XWSelectorEdit Employee;
    
    internal XWSelectorEdit Department;
    
    /// <summary>
    /// The header Stock selector runs doSaleKtypeChange. The grid's stock column (selector column
    /// 2) runs doGridStockChange, so header and per-row stock edits take different paths.
    /// </summary>
    internal XWSelectorEdit Stock;
    
    /// <summary>
    /// Currency runs CurrencyChange and ExchangeRate runs RateChange. These are the only two header
    /// editors bound to those methods.
    /// </summary>
    internal DropDownEdit Currency;
    
    internal NumberEdit ExchangeRate;
    
    /// <summary>
    /// AlertDay and warehouseoutday are DateLimitEdit controls, and both report changes through
    /// doDataChange.
    /// </summary>
    internal DateLimitEdit AlertDay;
    
    internal TextEdit WayBillcode;
    
    /// <summary>
    /// This header GoodsNumber text editor uses doDataChange. The grid's selector column 7 uses
    /// doGoodsNumberChange, and hotkey 12 uses doSelectGoodsNumber, so three different entry points
    /// exist.
    /// </summary>
    internal TextEdit GoodsNumber;

    internal TextEdit PackWay;

    /// <summary>
    /// Tel has two subscriptions: Enter runs doCarriageUnitEnterPress, and Change runs the shared
    /// doDataChange. Both fire independently.
    /// </summary>
    internal XWSelectorEdit Tel;
    
    /// <summary>
    /// edAddress has no handler, unlike the selector-based Tel above it.
    /// </summary>
    internal TextEdit edAddress;
    
    /// <summary>
    /// Explain and Comment each have their own pair of handlers, one for Change and one for Enter.
    /// Neither uses the shared doDataChange.
    /// </summary>
    internal XWSelectorEdit Explain;
    
    internal XWSelectorEdit Comment;
    
    /// <summary>
    /// IfInvoice and IsNeedTransport are checkboxes without handlers. Only costSaleCheck among the
    /// checkboxes reports changes, through DoCostSaleChange.
    /// </summary>
    internal CheckBox IfInvoice;
    
    /// <summary>
    /// Only its Enter key is wired (DoContrastEnter). A plain text change raises nothing from this
    /// form.
    /// </summary>
    internal TextEdit Contrast;
    
    /// <summary>
    /// Enter runs DoEntryCodeEnter. There is no Change subscription.
    /// </summary>
    internal TextEdit entryCode;
    
    internal CheckBox costSaleCheck;
    
    /// <summary>
    /// CompleteTotal and InvoiceMoney are not subscribed. Their counterparts NCompleteTotal and
    /// NInvoiceMoney are, to doNCompleteTotalChange and doNInvoiceMoneyChange.
    /// </summary>
    internal NumberEdit CompleteTotal;
    
    internal NumberEdit InvoiceMoney;
    
    internal NumberEdit NCompleteTotal;
    
    /// <summary>
    /// This header editor's handler differs from grid number column 22's doGridNInvoiceMoneyChange.
    /// Each edit path must be handled in its own method.
    /// </summary>
    internal NumberEdit NInvoiceMoney;
    
    /// <summary>
    /// IsDiyBill and DiyBillId are TextEdit controls rather than hidden fields, yet neither
    /// receives a handler here.
    /// </summary>
    internal TextEdit IsDiyBill;
    
    internal TextEdit DiyBillId;
    
    internal DateLimitEdit warehouseoutday;
    
    /// <summary>
    /// linkAddr, linkMan and linkTel are plain text editors with no subscriptions.
    /// </summary>
    internal TextEdit linkAddr;
    
    internal TextEdit linkMan;
    
    internal TextEdit linkTel;
    
    internal CheckBox IsNeedTransport;
    
    /// <summary>
    /// Second flow panel of the form. It is resolved but not wired.
    /// </summary>
    internal FlowPanel FlowPanel1;
    
    /// <summary>
    /// ystotal through ysyftotal are text labels with no handlers. Their names are kept as they
    /// stand.
    /// </summary>
    internal TextLabel ystotal;
    
    internal TextLabel yftotal;
    
    internal TextLabel yustotal;
    
    internal TextLabel yuftotal;
    
    internal TextLabel ysyftotal;
    
    /// <summary>
    /// pnlList and customPanel are containers resolved without subscriptions.
    /// </summary>
    internal VPanel pnlList;
    
    internal VPanel customPanel;
    
    /// <summary>
    /// The grid has nine grid-level subscriptions, covering cell rendering, new records,
    /// begin-edit, row double-click, selection before and after change, summary change, row
    /// deletion and general change. Its columns are resolved separately as locals.
    /// </summary>
    internal XWGrid Grid;
    
    /// <summary>
    /// SerialPanel and SerialPanelRun get no handlers. The grid's SelectionChanged (doLoadSerial)
    /// and RowDoubleClick (doDisplayRowSerial) are the subscriptions in this file whose names
    /// mention serials.
    /// </summary>
    internal ExpandablePageControl SerialPanel;
    
    internal Run SerialPanelRun;
    
    internal HPanel ptypeselect;
    
    /// <summary>
    /// The drop-down next to QueryFilter has no Change handler, so switching it does not run a
    /// query by itself.
    /// </summary>
    internal DropDownEdit UserCodeOrFullName;
    
    /// <summary>
    /// Pressing Enter in QueryFilter and clicking QueryPtype both call doMultQueryPtype, one with
    /// EnterPressEventArgs and one with plain EventArgs, so the method group must bind to both
    /// delegate types.
    /// </summary>
    internal TextEdit QueryFilter;
    
    internal Button QueryPtype;
    
    /// <summary>
    /// The auditBill button runs DoChechBill. Hotkey 3 runs doAuditBill, which is a different
    /// method, so button and key do not share one code path.
    /// </summary>
    internal Button auditBill;
    
    internal Button auditBillProcess;
    
    /// <summary>
    /// The ExpressPrint menu button itself is not subscribed. Only its two drop-down items,
    /// ExpressPrintBegin and ExpressPrintSet, carry handlers.
    /// </summary>
    internal XWMenuButton ExpressPrint;
    
    internal PopupMenu ExpressPrintDropDown;
    
    internal MenuItem ExpressPrintBegin;
    
    internal MenuItem ExpressPrintSet;
    
    /// <summary>
    /// No handler is attached to btnPrint in this file. The report data for acReport comes from
    /// doGetReportMasterData and doInitReportDetailList.
    /// </summary>
    internal XWPrintButton btnPrint;
    
    internal ReportAction acReport;

    /// <summary>
    /// SerialPrint and SerialPrintNum are resolved without handlers. The local __reportAction1 is
    /// wired to the serial report methods.
    /// </summary>
    internal XWPrintButton SerialPrint;
    
    internal DropDownEdit SerialPrintNum;
    
    /// <summary>
    /// LoadAuditBill, LoadOrder and LoadDraft each have their own handler. The LoadDraft button
    /// runs doLoadDraft, while hotkey 5 runs the separate doLoadDraftBill.
    /// </summary>
    internal Button LoadAuditBill;
    
    internal Button LoadOrder;
    
    internal Button LoadDraft;
    
    /// <summary>
    /// VaildataDraft and VaildataSave share doVaildata. Any draft-versus-save distinction must be
    /// taken from the sender.
    /// </summary>
    internal Button VaildataDraft;
    
    internal Button VaildataSave;
    
    /// <summary>
    /// btnQueryAtype and btnQueryTransferAtype share doQueryAuditAtype, which tells them apart only
    /// through its sender argument.
    /// </summary>
    internal Button btnQueryAtype;
    
    internal Button btnQueryTransferAtype;
    
    internal Button Import;
    
    internal Button btnQueryBill;
    
    /// <summary>
    /// The close button gets no subscription. Closing is observed through the form's Closing event,
    /// wired to doFormClose.
    /// </summary>
    internal CloseButton btnClose;
    
    /// <summary>
    /// Resolves every control first, then attaches handlers; the lookups must come first because
    /// each subscription dereferences the field or local just assigned. A null result from any
    /// lookup would make its later subscription throw NullReferenceException. Each run adds
    /// handlers with += instead of replacing them, so running it twice would fire every handler
    /// twice. The attribute makes the debugger step over this method.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      // Lookups run in declaration order. Changing the order is harmless as long as every lookup
      // still comes before the first subscription.
      this.lblTitle = this.GetControl<Label>("lblTitle");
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
      this.StartDate = this.GetControl<HiddenField>("StartDate");
      this.EndDate = this.GetControl<HiddenField>("EndDate");
      this.MultAtype = this.GetControl<HiddenField>("MultAtype");
      this.isini = this.GetControl<HiddenField>("isini");
      this.VipCardNote = this.GetControl<TextLabel>("VipCardNote");
      this.PtypeCostPrice = this.GetControl<TextLabel>("PtypeCostPrice");
      this.BtypeArAp = this.GetControl<TextLabel>("BtypeArAp");
      this.ktypeinfo = this.GetControl<HiddenField>("ktypeinfo");
      this.btypePrint = this.GetControl<HiddenField>("btypePrint");
      this.isom = this.GetControl<HiddenField>("isom");
      this.HiddenPromotionMsg = this.GetControl<HiddenField>("HiddenPromotionMsg");
      this.BeforePromoBillnumberId = this.GetControl<HiddenField>("BeforePromoBillnumberId");
      this.PromoRuleId = this.GetControl<HiddenField>("PromoRuleId");
      this.isyapi = this.GetControl<HiddenField>("isyapi");
      this.yapiorderid = this.GetControl<HiddenField>("yapiorderid");
      this.Checke = this.GetControl<TextLabel>("Checke");
      this.UpdateE = this.GetControl<TextLabel>("UpdateE");
      this.Checker = this.GetControl<TextLabel>("Checker");
      this.Tallyer = this.GetControl<TextLabel>("Tallyer");
      this.otherpanel = this.GetControl<HPanel>("otherpanel");
      this.Tax = this.GetControl<NumberEdit>("Tax");
      this.Discount = this.GetControl<NumberEdit>("Discount");
      this.btnAllDiscount = this.GetControl<Button>("btnAllDiscount");
      this.ShowAllDiscount = this.GetControl<TextEdit>("ShowAllDiscount");
      this.PriceType = this.GetControl<DropDownEdit>("PriceType");
      this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
      this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
      this.PricetableBtn = this.GetControl<MenuItem>("PricetableBtn");
      this.StockQtyInTime = this.GetControl<MenuItem>("StockQtyInTime");
      this.StockPriceInfo = this.GetControl<MenuItem>("StockPriceInfo");
      this.ArlimitQuery = this.GetControl<MenuItem>("ArlimitQuery");
      this.btypeDetail = this.GetControl<MenuItem>("btypeDetail");
      this.ptypeDetail = this.GetControl<MenuItem>("ptypeDetail");
      this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
      this.StockDistribute = this.GetControl<MenuItem>("StockDistribute");
      this.ImportBill = this.GetControl<MenuItem>("ImportBill");
      this.PriceAdjust = this.GetControl<MenuItem>("PriceAdjust");
      this.contrastMenu = this.GetControl<MenuItem>("contrastMenu");
      this.HistoryBj = this.GetControl<MenuItem>("HistoryBj");
      this.HistoryOrder = this.GetControl<MenuItem>("HistoryOrder");
      this.HisSaleInof = this.GetControl<MenuItem>("HisSaleInof");
      this.VirtualKcXj = this.GetControl<MenuItem>("VirtualKcXj");
      this.VkInof = this.GetControl<MenuItem>("VkInof");
      this.FyBill = this.GetControl<MenuItem>("FyBill");
      this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
      this.btnExplain = this.GetControl<MenuItem>("btnExplain");
      this.modifyBill = this.GetControl<MenuItem>("modifyBill");
      this.RedWord = this.GetControl<MenuItem>("RedWord");
      this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
      this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
      this.btnImport = this.GetControl<MenuItem>("btnImport");
      this.LoadQuoteAskBill = this.GetControl<MenuItem>("LoadQuoteAskBill");
      this.btnSendMessage1 = this.GetControl<MenuItem>("btnSendMessage1");
      this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
      this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
      this.RefreashAccountQty = this.GetControl<MenuItem>("RefreashAccountQty");
      this.QueryOrder = this.GetControl<MenuItem>("QueryOrder");
      this.RefreshVirtualStock = this.GetControl<MenuItem>("RefreshVirtualStock");
      this.ProduceModel = this.GetControl<MenuItem>("ProduceModel");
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
      this.AlertDay = this.GetControl<DateLimitEdit>("AlertDay");
      this.WayBillcode = this.GetControl<TextEdit>("WayBillcode");
      this.GoodsNumber = this.GetControl<TextEdit>("GoodsNumber");
      this.PackWay = this.GetControl<TextEdit>("PackWay");
      this.Tel = this.GetControl<XWSelectorEdit>("Tel");
      this.edAddress = this.GetControl<TextEdit>("edAddress");
      this.Explain = this.GetControl<XWSelectorEdit>("Explain");
      this.Comment = this.GetControl<XWSelectorEdit>("Comment");
      this.IfInvoice = this.GetControl<CheckBox>("IfInvoice");
      this.Contrast = this.GetControl<TextEdit>("Contrast");
      this.entryCode = this.GetControl<TextEdit>("entryCode");
      this.costSaleCheck = this.GetControl<CheckBox>("costSaleCheck");
      this.CompleteTotal = this.GetControl<NumberEdit>("CompleteTotal");
      this.InvoiceMoney = this.GetControl<NumberEdit>("InvoiceMoney");
      this.NCompleteTotal = this.GetControl<NumberEdit>("NCompleteTotal");
      this.NInvoiceMoney = this.GetControl<NumberEdit>("NInvoiceMoney");
      this.IsDiyBill = this.GetControl<TextEdit>("IsDiyBill");
      this.DiyBillId = this.GetControl<TextEdit>("DiyBillId");
      this.warehouseoutday = this.GetControl<DateLimitEdit>("warehouseoutday");
      this.linkAddr = this.GetControl<TextEdit>("linkAddr");
      this.linkMan = this.GetControl<TextEdit>("linkMan");
      this.linkTel = this.GetControl<TextEdit>("linkTel");
      this.IsNeedTransport = this.GetControl<CheckBox>("IsNeedTransport");
      this.FlowPanel1 = this.GetControl<FlowPanel>("FlowPanel1");
      this.ystotal = this.GetControl<TextLabel>("ystotal");
      this.yftotal = this.GetControl<TextLabel>("yftotal");
      this.yustotal = this.GetControl<TextLabel>("yustotal");
      this.yuftotal = this.GetControl<TextLabel>("yuftotal");
      this.ysyftotal = this.GetControl<TextLabel>("ysyftotal");
      this.pnlList = this.GetControl<VPanel>("pnlList");
      this.customPanel = this.GetControl<VPanel>("customPanel");
      // The fourteen hotkeys are kept as locals because, once their Execute events are bound
      // below, nothing else needs them. Each gets a different action method.
      Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
      Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
      Galbenia.Windows.Controls.Hotkey __hotkey3 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
      Galbenia.Windows.Controls.Hotkey __hotkey4 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
      Galbenia.Windows.Controls.Hotkey __hotkey5 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
      Galbenia.Windows.Controls.Hotkey __hotkey6 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
      Galbenia.Windows.Controls.Hotkey __hotkey7 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey7");
      Galbenia.Windows.Controls.Hotkey __hotkey8 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey8");
      Galbenia.Windows.Controls.Hotkey __hotkey9 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey9");
      Galbenia.Windows.Controls.Hotkey __hotkey10 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey10");
      Galbenia.Windows.Controls.Hotkey __hotkey11 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey11");
      Galbenia.Windows.Controls.Hotkey __hotkey12 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey12");
      Galbenia.Windows.Controls.Hotkey __hotkey13 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey13");
      Galbenia.Windows.Controls.Hotkey __hotkey14 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey14");
      // The grid must be resolved before its columns' handlers are attached, and before its own
      // nine events are subscribed further down.
      this.Grid = this.GetControl<XWGrid>("Grid");
      // Grid columns are resolved by composite names and held only as locals. Selector columns 1
      // to 7, two date columns, one text column, number columns 1 to 30, one drop-down column and
      // one dynamic column are fetched.
      Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
      Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
      Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
      Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
      Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
      Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn6 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
      Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
      Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
      Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn7 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn7");
      Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn7 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn8 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn9 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn10 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn11 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn12 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn13 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn14 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn15 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn16 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn16");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn17 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn17");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn18 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn18");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn19 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn19");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn20 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn20");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn21 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn21");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn22 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn22");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn23 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn23");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn24 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn24");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn25 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn25");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn26 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn26");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn27 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn27");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn28 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn28");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn29 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn29");
      Galbenia.Windows.Controls.DropDownColumn __卍Grid卍dropDownColumn1 = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
      Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
      Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn30 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn30");
      // Lookups for the serial panel, product query strip, audit, print and bottom buttons resume
      // here after the grid columns.
      this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
      this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
      this.ptypeselect = this.GetControl<HPanel>("ptypeselect");
      this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
      this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
      this.QueryPtype = this.GetControl<Button>("QueryPtype");
      this.auditBill = this.GetControl<Button>("auditBill");
      this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
      this.ExpressPrint = this.GetControl<XWMenuButton>("ExpressPrint");
      this.ExpressPrintDropDown = this.GetControl<PopupMenu>("ExpressPrintDropDown");
      this.ExpressPrintBegin = this.GetControl<MenuItem>("ExpressPrintBegin");
      this.ExpressPrintSet = this.GetControl<MenuItem>("ExpressPrintSet");
      this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
      this.acReport = this.GetControl<ReportAction>("acReport");
      this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
      // A second report action kept as a local, wired further down to the serial report handlers
      // rather than to the bill report ones.
      Galbenia.Windows.Controls.ReportAction __reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
      this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
      this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
      this.LoadOrder = this.GetControl<Button>("LoadOrder");
      this.LoadDraft = this.GetControl<Button>("LoadDraft");
      this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
      this.VaildataSave = this.GetControl<Button>("VaildataSave");
      this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
      this.btnQueryTransferAtype = this.GetControl<Button>("btnQueryTransferAtype");
      this.Import = this.GetControl<Button>("Import");
      this.btnQueryBill = this.GetControl<Button>("btnQueryBill");
      this.btnClose = this.GetControl<CloseButton>("btnClose");
      // The cast requires Action to be a SendPtypeBillAction or a subclass, otherwise it throws
      // InvalidCastException. Every subscription below targets this one instance, so all form
      // state the handlers share lives on it.
      SendPtypeBillAction ev = ((SendPtypeBillAction)(this.Action));
      // Form-level events come first: Loaded runs NavLoadOrderBill, and Change runs doFormChange.
      this.Loaded += new System.EventHandler(ev.NavLoadOrderBill);
      this.Change += new System.EventHandler(ev.doFormChange);
      // CancelEventArgs carries a Cancel flag that doFormClose can set.
      this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(ev.doFormClose);
      // The header numeric editors are subscribed before the menu, in the same order the fields
      // are declared.
      this.Tax.Change += new System.EventHandler(ev.doChangeBillTax);
      this.Discount.Change += new System.EventHandler(ev.doChangeBillDiscount);
      this.btnAllDiscount.Click += new System.EventHandler(ev.doAllDiscount);
      // Menu handlers follow, one per item, mapping each field to its action method.
      this.BillAssistant.Click += new System.EventHandler(ev.DoDropDownMenuClick);
      this.PricetableBtn.Click += new System.EventHandler(ev.ShowPriceRule);
      this.StockQtyInTime.Click += new System.EventHandler(ev.doStockQtyInTime);
      this.StockPriceInfo.Click += new System.EventHandler(ev.doPmPriceInfo);
      this.ArlimitQuery.Click += new System.EventHandler(ev.doArlimtQuery);
      this.btypeDetail.Click += new System.EventHandler(ev.DoBtypeDetailClick);
      this.ptypeDetail.Click += new System.EventHandler(ev.DoPtypeDetailClick);
      this.ShowHeadDetail.Click += new System.EventHandler(ev.doShowHeadDetail);
      this.StockDistribute.Click += new System.EventHandler(ev.doStockDistribute);
      this.ImportBill.Click += new System.EventHandler(ev.doImportBill);
      this.PriceAdjust.Click += new System.EventHandler(ev.doPriceAdjust);
      this.contrastMenu.Click += new System.EventHandler(ev.DoContrastClick);
      this.HistoryBj.Click += new System.EventHandler(ev.doHistoryBj);
      this.HistoryOrder.Click += new System.EventHandler(ev.doHistoryOrder);
      this.HisSaleInof.Click += new System.EventHandler(ev.doShowHisSaleInfo);
      this.VirtualKcXj.Click += new System.EventHandler(ev.doHistoryKcXj);
      this.VkInof.Click += new System.EventHandler(ev.doShowVkInfo);
      this.FyBill.Click += new System.EventHandler(ev.DoExpenseBill);
      this.btnUpFile.Click += new System.EventHandler(ev.DoUpFile);
      this.btnExplain.Click += new System.EventHandler(ev.doBtnExplain);
      this.modifyBill.Click += new System.EventHandler(ev.doModiBill);
      this.RedWord.Click += new System.EventHandler(ev.doRedWord);
      this.btnBillLog.Click += new System.EventHandler(ev.dobtnBillLog);
      this.btnPrintRecord.Click += new System.EventHandler(ev.dobtnPrintRecord);
      this.btnImport.Click += new System.EventHandler(ev.doImport);
      this.LoadQuoteAskBill.Click += new System.EventHandler(ev.doQuoteBillOrder);
      this.btnSendMessage1.Click += new System.EventHandler(ev.doSendMessage);
      this.btnAddPrintCount.Click += new System.EventHandler(ev.doAddPrintCount);
      this.btnBillCustom.Click += new System.EventHandler(ev.doBillCustom);
      this.RefreashAccountQty.Click += new System.EventHandler(ev.DoRefreashAccountQty);
      this.QueryOrder.Click += new System.EventHandler(ev.DoQueryOrder);
      this.RefreshVirtualStock.Click += new System.EventHandler(ev.RefreshVirtualStock);
      this.ProduceModel.Click += new System.EventHandler(ev.ImportProduceModel);
      this.DeleteIsQtyZero.Click += new System.EventHandler(ev.DoDeleteIsQtyZero);
      // Header editors are wired here. Most plain fields send Change to doDataChange, and the ones
      // that need specific logic get their own method.
      this.BillDate.Change += new System.EventHandler(ev.doDataChange);
      this.BillCode.Change += new System.EventHandler(ev.doDataChange);
      this.Subsite.Change += new System.EventHandler(ev.doStypeChange);
      this.Btype.Change += new System.EventHandler(ev.doBtypeChange);
      // SelectorSelected carries SelectorSelectedEventArgs and is a separate event from Change, so
      // a selection can run both doBtypeSelectorSelected and doBtypeChange.
      this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(ev.doBtypeSelectorSelected);
      this.Denominated.Change += new System.EventHandler(ev.doBtypeChange);
      this.Denominated.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(ev.doBtypeSelectorSelected);
      this.Employee.Change += new System.EventHandler(ev.doEtypeChange);
      this.Department.Change += new System.EventHandler(ev.doDataChange);
      this.Stock.Change += new System.EventHandler(ev.doSaleKtypeChange);
      this.Currency.Change += new System.EventHandler(ev.CurrencyChange);
      this.ExchangeRate.Change += new System.EventHandler(ev.RateChange);
      this.AlertDay.Change += new System.EventHandler(ev.doDataChange);
      this.WayBillcode.Change += new System.EventHandler(ev.doDataChange);
      this.GoodsNumber.Change += new System.EventHandler(ev.doDataChange);
      this.PackWay.Change += new System.EventHandler(ev.doDataChange);
      // Tel is the only header selector here with an Enter handler besides Explain and Comment.
      this.Tel.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ev.doCarriageUnitEnterPress);
      this.Tel.Change += new System.EventHandler(ev.doDataChange);
      this.Explain.Change += new System.EventHandler(ev.doExpDataChange);
      this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ev.doExpEnterPress);
      this.Comment.Change += new System.EventHandler(ev.doComDataChange);
      this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ev.doComEnterPress);
      // Contrast and entryCode are wired only for Enter, so their values reach the action only
      // when the key is pressed.
      this.Contrast.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ev.DoContrastEnter);
      this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ev.DoEntryCodeEnter);
      this.costSaleCheck.Change += new System.EventHandler(ev.DoCostSaleChange);
      // Only the N-prefixed totals are subscribed; the unprefixed CompleteTotal and InvoiceMoney
      // are not.
      this.NCompleteTotal.Change += new System.EventHandler(ev.doNCompleteTotalChange);
      this.NInvoiceMoney.Change += new System.EventHandler(ev.doNInvoiceMoneyChange);
      this.warehouseoutday.Change += new System.EventHandler(ev.doDataChange);
      // Each hotkey's Execute is bound to its own handler. Which key triggers which local is fixed
      // by the control names, not by this code.
      __hotkey1.Execute += new System.EventHandler(ev.doPjtm);
      __hotkey2.Execute += new System.EventHandler(ev.doGridFocus);
      __hotkey3.Execute += new System.EventHandler(ev.doAuditBill);
      __hotkey4.Execute += new System.EventHandler(ev.doTmdh);
      __hotkey5.Execute += new System.EventHandler(ev.doLoadDraftBill);
      __hotkey6.Execute += new System.EventHandler(ev.doChangeRowState);
      __hotkey7.Execute += new System.EventHandler(ev.doXyed);
      __hotkey8.Execute += new System.EventHandler(ev.doTmdy);
      __hotkey9.Execute += new System.EventHandler(ev.doJjfx);
      __hotkey10.Execute += new System.EventHandler(ev.doKlFocus);
      __hotkey11.Execute += new System.EventHandler(ev.doSelPrice);
      __hotkey12.Execute += new System.EventHandler(ev.doSelectGoodsNumber);
      __hotkey13.Execute += new System.EventHandler(ev.doGetCostPrice);
      __hotkey14.Execute += new System.EventHandler(ev.doGetBtypeArAp);
      // Grid-level events. CellRendering, NewRecord and CellBeginEdit use their own typed event
      // args, while the rest use plain EventHandler.
      this.Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(ev.doCellRendering);
      this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(ev.doNewRecord);
      this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(ev.doGridCellBeginEdit);
      this.Grid.RowDoubleClick += new System.EventHandler(ev.doDisplayRowSerial);
      this.Grid.SelectionBeforeChanged += new System.EventHandler(ev.doSelectionBeforeChanged);
      this.Grid.SummaryChanged += new System.EventHandler(ev.doSummaryChanged);
      // Grid edits go through the same doDataChange as the header fields, in addition to any
      // column-specific Change handler below, so one cell edit can reach two handlers.
      this.Grid.Change += new System.EventHandler(ev.doDataChange);
      this.Grid.SelectionChanged += new System.EventHandler(ev.doLoadSerial);
      this.Grid.RowDeleted += new System.EventHandler(ev.doRowDeleted);
      // Selector column 1 sends both ShortcutPress and DoubleClick to doViewOutSerial, despite
      // their different event-arg types. Its display text comes from doGetSNDisplayText.
      __卍Grid卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(ev.doViewOutSerial);
      __卍Grid卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doGetSNDisplayText);
      __卍Grid卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(ev.doViewOutSerial);
      // Column Change handlers receive ColumnChangeEventArgs, which identifies the edited cell.
      __卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doGridStockChange);
      __卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doCargoInfoChange);
      // Selector columns 4 and 5 share doPtypeChange, so editing either one runs the same logic.
      __卍Grid卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doPtypeChange);
      __卍Grid卍xWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doPtypeChange);
      __卍Grid卍xWSelectorColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doItemChange);
      __卍Grid卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doProduceDateInfoChange);
      __卍Grid卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doValidDateChange);
      __卍Grid卍xWSelectorColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doGoodsNumberChange);
      // The text column has only a DoubleClick handler (selectUnit). It has no Change handler.
      __卍Grid卍textColumn1.DoubleClick += new System.EventHandler(ev.selectUnit);
      // Number column 1 has both DoubleClick (doQtyDblClick) and Change (doMQtyChange). Number
      // column 4, which follows, uses doQtyChange.
      __卍Grid卍xWNumberColumn1.DoubleClick += new System.EventHandler(ev.doQtyDblClick);
      __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doMQtyChange);
      // doNoCostDisplayText supplies display text for twenty number columns: 2, 3, 5, 12, 13, 15
      // to 17 and 18 to 29. Changing it alters how all of them render.
      __卍Grid卍xWNumberColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn2.DoubleClick += new System.EventHandler(ev.doSelectPrice);
      // Double-clicking number column 2 runs doSelectPrice, and editing it runs
      // doCurmSalePriceChange. Hotkey 11's doSelPrice is a different method.
      __卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doCurmSalePriceChange);
      __卍Grid卍xWNumberColumn3.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doNSaleTotalChange);
      __卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doQtyChange);
      __卍Grid卍xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doNSalePriceChange);
      __卍Grid卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doUnitRateChange);
      __卍Grid卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doNQtyChange);
      __卍Grid卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doCompleteQtyChange);
      // Number columns 9 and 10 share doInvoiceQtyChange.
      __卍Grid卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doInvoiceQtyChange);
      __卍Grid卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doInvoiceQtyChange);
      // The per-row discount column, separate from the header Discount editor's
      // doChangeBillDiscount.
      __卍Grid卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doDiscountChange);
      __卍Grid卍xWNumberColumn12.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doCurmDiscountPriceChange);
      __卍Grid卍xWNumberColumn13.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doNTotalChange);
      __卍Grid卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doTaxChange);
      __卍Grid卍xWNumberColumn15.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn15.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doCurmTaxPriceChange);
      __卍Grid卍xWNumberColumn16.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn16.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doNTaxMoneyChange);
      __卍Grid卍xWNumberColumn17.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn17.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doNTaxTotalChange);
      __卍Grid卍xWNumberColumn18.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      // Columns 18 to 21 and 23 to 27 have only a display-text handler and no Change handler, so
      // edits to them trigger nothing column-specific.
      __卍Grid卍xWNumberColumn19.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn20.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn21.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn22.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn22.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doGridNInvoiceMoneyChange);
      __卍Grid卍xWNumberColumn23.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn24.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn25.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn26.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn27.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn28.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      // Columns 28 and 29 have their own Change handlers, doPriceChangeBySelf and
      // doTotalChangeBySelf.
      __卍Grid卍xWNumberColumn28.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doPriceChangeBySelf);
      __卍Grid卍xWNumberColumn29.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoCostDisplayText);
      __卍Grid卍xWNumberColumn29.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.doTotalChangeBySelf);
      // The drop-down column's Change runs onSelectChange.
      __卍Grid卍dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ev.onSelectChange);
      // The dynamic column uses the library's NotifyConfigEventHandler delegate for
      // BeforeNotifyConfig, instead of EventHandler.
      __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(ev.SaleBillAction_BeforeNotifyConfig);
      // Number column 30 is the one number column whose display text comes from doNoReferPriceText
      // rather than doNoCostDisplayText.
      __卍Grid卍xWNumberColumn30.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ev.doNoReferPriceText);
      this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ev.doMultQueryPtype);
      this.QueryPtype.Click += new System.EventHandler(ev.doMultQueryPtype);
      // auditBill and auditBillProcess each have their own handler, DoChechBill and
      // DoChechBillProcess.
      this.auditBill.Click += new System.EventHandler(ev.DoChechBill);
      this.auditBillProcess.Click += new System.EventHandler(ev.DoChechBillProcess);
      this.ExpressPrintBegin.Click += new System.EventHandler(ev.DoExpressPrintClick);
      this.ExpressPrintSet.Click += new System.EventHandler(ev.DoExpressPrintSetClick);
      // acReport takes its detail list and master data from the bill report handlers.
      this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(ev.doInitReportDetailList);
      this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(ev.doGetReportMasterData);
      // __reportAction1 takes master data and detail list from the serial report handlers.
      // Subscription order across these two different events does not affect which fires first.
      __reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(ev.doGetSerialReportMasterData);
      __reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(ev.doInitSerialReportDetailList);
      this.LoadAuditBill.Click += new System.EventHandler(ev.doLoadAuditBill);
      this.LoadOrder.Click += new System.EventHandler(ev.doLoadOrder);
      this.LoadDraft.Click += new System.EventHandler(ev.doLoadDraft);
      // Both validation buttons feed the same doVaildata.
      this.VaildataDraft.Click += new System.EventHandler(ev.doVaildata);
      this.VaildataSave.Click += new System.EventHandler(ev.doVaildata);
      this.btnQueryAtype.Click += new System.EventHandler(ev.doQueryAuditAtype);
      this.btnQueryTransferAtype.Click += new System.EventHandler(ev.doQueryAuditAtype);
      // The Import button runs ImportData, which is distinct from the import menu items' handlers.
      this.Import.Click += new System.EventHandler(ev.ImportData);
      this.btnQueryBill.Click += new System.EventHandler(ev.doQueryBill);
    }
    
    /// <summary>
    /// Empty constructor. Control lookup and event wiring happen only in InitializeAction, so every
    /// field is null until that method has run.
    /// </summary>
    public SendPtypeBillForm()
    {
    }
  }
}
