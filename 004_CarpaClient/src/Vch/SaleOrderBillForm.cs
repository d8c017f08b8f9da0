/*
 * Looks up a form's controls by string key, keeps them in typed fields, and routes their events to
 * one action object. InitializeAction first calls GetControl<T> for every control. Most results go
 * into internal fields, while the hotkeys and grid columns stay as locals of that method. It then
 * casts this.Action to SaleOrderBillAction and subscribes that object's methods to form, editor,
 * menu, hotkey, grid, column and report events. The lookups must come before the subscriptions,
 * because each += uses a reference fetched earlier. The class computes nothing itself; several
 * handlers are shared by more than one control.
 */
namespace CarpaClient.Vch {
    using Galbenia.Windows.Controls;
    
    
    /// <summary>
    /// Derives from Form, whose GetControl&lt;T&gt;, Action, Closing, Loaded and Change members are
    /// used below. Every field is internal, so any code in the assembly can read or overwrite it.
    /// Each field holds null until InitializeAction assigns it.
    /// </summary>
    public class SaleOrderBillForm : Form {
        /// <summary>
        /// Gets no handler here. VIP input is handled by the VipInput button and __hotkey1, which
        /// both go to doVipCardInput.
        /// </summary>
        internal TextLabel VipCardNote;
        
        /// <summary>
        /// First of the hidden fields. None of them, from BillType down to MultAtype, is subscribed
        /// to in InitializeAction; they are only looked up and stored.
        /// </summary>
        internal HiddenField BillType;
        
        internal HiddenField DefaultQty;
        
        internal HiddenField BillNumberId;
        
        internal HiddenField CheckIndex;
        
        /// <summary>
        /// Takes a lowercase hdn prefix unlike its neighbours. The lookup matches the key string
        /// exactly, so a rename must change the field and the key together.
        /// </summary>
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
        
        internal HiddenField IFSaleOrderSalePrice;
        
        internal HiddenField RequestBillNumberID;

        internal HiddenField RequestBillID;
        
        /// <summary>
        /// The lookup keys "isyapi" and "yapiorderid" match these field names letter for letter,
        /// including case.
        /// </summary>
        internal HiddenField isyapi;
        
        internal HiddenField yapiorderid;
        
        internal HiddenField IfAudit;
        
        /// <summary>
        /// The lookup goes by the key string "AuaditValue", not by the field name, so the field
        /// could be renamed alone but the key could not.
        /// </summary>
        internal HiddenField AuaditValue;
        
        internal HiddenField VipCardNo;
        
        internal HiddenField vipcardtypeid;
        
        internal HiddenField VipCardKl;
        
        /// <summary>
        /// Separate from the MultAtypeSelect button, wired to doMultAtypeSelect, and from the Atype
        /// selector, wired to doAtypeChange.
        /// </summary>
        internal HiddenField MultAtype;
        
        /// <summary>
        /// Checke, Checker and Tallyer are three labels under three keys, and none gets a handler.
        /// </summary>
        internal TextLabel Checke;
        
        internal TextLabel Checker;
        
        internal TextLabel Tallyer;
        
        /// <summary>
        /// Its Change goes to doChangeBillTax. That is not the doTaxChange handler on grid column
        /// xWNumberColumn17.
        /// </summary>
        internal NumberEdit Tax;
        
        /// <summary>
        /// Its Change goes to doChangeBillDiscount. That is not the doDiscountChange handler on
        /// grid column xWNumberColumn14.
        /// </summary>
        internal NumberEdit Discount;
        
        /// <summary>
        /// Unlike the Currency drop-down, this drop-down gets no Change handler.
        /// </summary>
        internal DropDownEdit PriceType;
        
        /// <summary>
        /// Its Click goes to doVipCardInput, the same method __hotkey1 runs. Both events are plain
        /// EventHandler, so one method signature serves both.
        /// </summary>
        internal Button VipInput;
        
        /// <summary>
        /// Neither the menu button nor the popup menu gets a handler here. Each MenuItem below gets
        /// its own Click handler.
        /// </summary>
        internal XWMenuButton BillAssistant;
        
        internal PopupMenu pmDropDown;
        
        /// <summary>
        /// Its Click goes to ShowPriceRule, one of the handlers without a do prefix.
        /// </summary>
        internal MenuItem PricetableBtn;
        
        internal MenuItem StockQtyInTime;
        
        internal MenuItem StockPriceInfo;
        
        internal MenuItem ArlimitQuery;
        
        /// <summary>
        /// Its Click goes to DoBtypeDetailClick, and ptypeDetail's goes to DoPtypeDetailClick.
        /// </summary>
        internal MenuItem btypeDetail;
        
        internal MenuItem ptypeDetail;
        
        internal MenuItem ShowHeadDetail;
        
        internal MenuItem StockDistribute;
        
        /// <summary>
        /// ImportBill goes to doImportBill, while the separate btnImport item goes to doImport.
        /// </summary>
        internal MenuItem ImportBill;
        
        internal MenuItem PriceAdjust;
        
        internal MenuItem HistoryBj;
        
        internal MenuItem HistoryOrder;
        
        /// <summary>
        /// Its Click goes to doShowHisSaleInfo, and VkInof's goes to doShowVkInfo. The handler
        /// names do not follow the field spelling.
        /// </summary>
        internal MenuItem HisSaleInof;
        
        /// <summary>
        /// Its Click goes to doHistoryKcXj.
        /// </summary>
        internal MenuItem VirtualKcXj;
        
        internal MenuItem VkInof;
        
        internal MenuItem PreSettle;
        
        internal MenuItem btnUpFile;
        
        internal MenuItem modifyBill;
        
        internal MenuItem RedWord;
        
        internal MenuItem btnExplain;
        
        internal MenuItem btnPrintRecord;
        
        internal MenuItem btnImport;
        
        /// <summary>
        /// Its Click goes to doAddPrintCount. No handler is attached to btnPrint itself.
        /// </summary>
        internal MenuItem btnAddPrintCount;
        
        internal MenuItem btnBillCustom;
        
        internal MenuItem btnSendMessage;
        
        /// <summary>
        /// Field and handler share the name RefreshVirtualStock. In the wiring,
        /// action.RefreshVirtualStock is the action's method, not this field.
        /// </summary>
        internal MenuItem RefreshVirtualStock;
        
        /// <summary>
        /// Its Click goes to ImportProduceModel.
        /// </summary>
        internal MenuItem ProduceModel;
        
        /// <summary>
        /// Its Click goes to DoDeleteIsQtyZero.
        /// </summary>
        internal MenuItem DeleteIsQtyZero;
        
        /// <summary>
        /// FlowPanelParent, FlowPanel and FlowPanel1 are containers with no handlers.
        /// </summary>
        internal VPanel FlowPanelParent;
        
        internal FlowPanel FlowPanel;
        
        /// <summary>
        /// Its Change goes to doDataChange. The same handler serves BillCode, Department,
        /// ReachDate, Tel and the Grid, so it cannot rely on one sender type.
        /// </summary>
        internal DateEdit BillDate;
        
        internal TextEdit BillCode;
        
        /// <summary>
        /// Its Change goes to doStypeChange.
        /// </summary>
        internal XWSelectorEdit Subsite;
        
        /// <summary>
        /// Gets two handlers: Change to doBtypeChange and SelectorSelected to
        /// doBtypeSelectorSelected. Denominated also feeds doBtypeChange, so that handler can be
        /// raised with either selector as sender.
        /// </summary>
        internal XWSelectorEdit Btype;
        
        internal XWSelectorEdit Denominated;
        
        /// <summary>
        /// Its Change goes to doEtypeChange. Department instead uses the shared doDataChange.
        /// </summary>
        internal XWSelectorEdit Employee;
        
        internal XWSelectorEdit Department;
        
        /// <summary>
        /// Its Change goes to doKtypeChange. That is separate from the grid column
        /// xWSelectorColumn1, whose Change goes to doGridStockChange.
        /// </summary>
        internal XWSelectorEdit Stock;
        
        /// <summary>
        /// Its Change goes to CurrencyChange. ExchangeRate's goes to RateChange.
        /// </summary>
        internal DropDownEdit Currency;
        
        internal NumberEdit ExchangeRate;
        
        internal DateEdit ReachDate;
        
        /// <summary>
        /// Gets both EnterPress (doCarriageUnitEnterPress) and Change (the shared doDataChange).
        /// </summary>
        internal XWSelectorEdit Tel;
        
        /// <summary>
        /// GoodsNumber, PackWay and WayBillcode get no handlers. __hotkey18 runs
        /// doSelectGoodsNumber.
        /// </summary>
        internal TextEdit GoodsNumber;
        
        internal TextEdit PackWay;
        
        internal TextEdit WayBillcode;
        
        /// <summary>
        /// Uses its own pair, doExpDataChange on Change and doExpEnterPress on EnterPress, rather
        /// than doDataChange.
        /// </summary>
        internal XWSelectorEdit Explain;
        
        /// <summary>
        /// Uses doComDataChange and doComEnterPress. The grid's textColumn2 has a separate
        /// CommentChange handler.
        /// </summary>
        internal XWSelectorEdit Comment;
        
        /// <summary>
        /// Only EnterPress is wired, to DoEntryCodeEnter, so edits without Enter raise no handler
        /// here.
        /// </summary>
        internal TextEdit entryCode;
        
        internal FlowPanel FlowPanel1;
        
        /// <summary>
        /// The five labels ystotal to ysyftotal get no handlers.
        /// </summary>
        internal TextLabel ystotal;
        
        internal TextLabel yftotal;
        
        internal TextLabel yustotal;
        
        internal TextLabel yuftotal;
        
        internal TextLabel ysyftotal;
        
        /// <summary>
        /// pnlList and customPanel are containers with no handlers.
        /// </summary>
        internal VPanel pnlList;
        
        internal VPanel customPanel;
        
        /// <summary>
        /// Gets nine grid events. Its columns are not fields; they exist only as locals inside
        /// InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        
        internal Button MultAtypeSelect;
        
        internal XWSelectorEdit Atype;
        
        /// <summary>
        /// Its Change goes to DoPerTotalChange. syspreTotal, NTotalInmoney and TotalInmoney get
        /// none.
        /// </summary>
        internal NumberEdit preTotal;
        
        internal NumberEdit syspreTotal;
        
        internal NumberEdit NTotalInmoney;
        
        internal NumberEdit TotalInmoney;
        
        /// <summary>
        /// Gets no handler. The query is started from QueryFilter or QueryPtype.
        /// </summary>
        internal DropDownEdit UserCodeOrFullName;
        
        /// <summary>
        /// EnterPress here and QueryPtype's Click both run doMultQueryPtype.
        /// </summary>
        internal TextEdit QueryFilter;
        
        internal Button QueryPtype;
        
        /// <summary>
        /// stopdetails goes to doStopDetails and freestopdetails to doFreeStopDetails.
        /// </summary>
        internal Button stopdetails;
        
        internal Button freestopdetails;
        
        /// <summary>
        /// Its Click goes to DoChechBill, and auditBillProcess's to DoChechBillProcess.
        /// </summary>
        internal Button auditBill;
        
        internal Button auditBillProcess;
        
        /// <summary>
        /// Gets no handler here. Report data comes through acReport's GetMasterData and
        /// InitDetailList events.
        /// </summary>
        internal XWPrintButton btnPrint;
        
        internal ReportAction acReport;
        
        /// <summary>
        /// Its Click goes to doQuoteBillOrder.
        /// </summary>
        internal Button LoadQuoteAskBill;
        
        /// <summary>
        /// Its Click goes to doLoadOrder. __hotkey7 runs a different method, doLoadDraftBill.
        /// </summary>
        internal Button LoadDraft;
        
        /// <summary>
        /// Its Click goes to doVaildata. __hotkey6 runs doSaveDraft.
        /// </summary>
        internal Button VaildataDraft;
        
        internal Button btnQueryBill;
        
        /// <summary>
        /// Gets no handler. Closing the form is handled by the Closing event and doFormClose.
        /// </summary>
        internal CloseButton btnClose;
        
        /// <summary>
        /// Fills the fields by key, then subscribes the action's handlers. += appends a delegate,
        /// so a second call would make every handler fire twice per event. Any lookup that came
        /// back null would make its later += throw NullReferenceException.
        /// </summary>
        protected override void InitializeAction() {
            // Every lookup key equals the field name it fills. The key is what GetControl<T>
            // searches for; the type argument only fixes the static type of the result.
            this.VipCardNote = base.GetControl<TextLabel>("VipCardNote");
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
            this.IFSaleOrderSalePrice = base.GetControl<HiddenField>("IFSaleOrderSalePrice");
            this.RequestBillNumberID = base.GetControl<HiddenField>("RequestBillNumberID");
            this.RequestBillID = base.GetControl<HiddenField>("RequestBillID");
            this.isyapi = base.GetControl<HiddenField>("isyapi");
            this.yapiorderid = base.GetControl<HiddenField>("yapiorderid");
            this.IfAudit = base.GetControl<HiddenField>("IfAudit");
            this.AuaditValue = base.GetControl<HiddenField>("AuaditValue");
            this.VipCardNo = base.GetControl<HiddenField>("VipCardNo");
            this.vipcardtypeid = base.GetControl<HiddenField>("vipcardtypeid");
            this.VipCardKl = base.GetControl<HiddenField>("VipCardKl");
            this.MultAtype = base.GetControl<HiddenField>("MultAtype");
            this.Checke = base.GetControl<TextLabel>("Checke");
            this.Checker = base.GetControl<TextLabel>("Checker");
            this.Tallyer = base.GetControl<TextLabel>("Tallyer");
            this.Tax = base.GetControl<NumberEdit>("Tax");
            this.Discount = base.GetControl<NumberEdit>("Discount");
            this.PriceType = base.GetControl<DropDownEdit>("PriceType");
            this.VipInput = base.GetControl<Button>("VipInput");
            this.BillAssistant = base.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<PopupMenu>("pmDropDown");
            this.PricetableBtn = base.GetControl<MenuItem>("PricetableBtn");
            this.StockQtyInTime = base.GetControl<MenuItem>("StockQtyInTime");
            this.StockPriceInfo = base.GetControl<MenuItem>("StockPriceInfo");
            this.ArlimitQuery = base.GetControl<MenuItem>("ArlimitQuery");
            this.btypeDetail = base.GetControl<MenuItem>("btypeDetail");
            this.ptypeDetail = base.GetControl<MenuItem>("ptypeDetail");
            this.ShowHeadDetail = base.GetControl<MenuItem>("ShowHeadDetail");
            this.StockDistribute = base.GetControl<MenuItem>("StockDistribute");
            this.ImportBill = base.GetControl<MenuItem>("ImportBill");
            this.PriceAdjust = base.GetControl<MenuItem>("PriceAdjust");
            this.HistoryBj = base.GetControl<MenuItem>("HistoryBj");
            this.HistoryOrder = base.GetControl<MenuItem>("HistoryOrder");
            this.HisSaleInof = base.GetControl<MenuItem>("HisSaleInof");
            this.VirtualKcXj = base.GetControl<MenuItem>("VirtualKcXj");
            this.VkInof = base.GetControl<MenuItem>("VkInof");
            this.PreSettle = base.GetControl<MenuItem>("PreSettle");
            this.btnUpFile = base.GetControl<MenuItem>("btnUpFile");
            this.modifyBill = base.GetControl<MenuItem>("modifyBill");
            this.RedWord = base.GetControl<MenuItem>("RedWord");
            this.btnExplain = base.GetControl<MenuItem>("btnExplain");
            this.btnPrintRecord = base.GetControl<MenuItem>("btnPrintRecord");
            this.btnImport = base.GetControl<MenuItem>("btnImport");
            this.btnAddPrintCount = base.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<MenuItem>("btnSendMessage");
            this.RefreshVirtualStock = base.GetControl<MenuItem>("RefreshVirtualStock");
            this.ProduceModel = base.GetControl<MenuItem>("ProduceModel");
            this.DeleteIsQtyZero = base.GetControl<MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.Btype = base.GetControl<XWSelectorEdit>("Btype");
            this.Denominated = base.GetControl<XWSelectorEdit>("Denominated");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.Stock = base.GetControl<XWSelectorEdit>("Stock");
            this.Currency = base.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<NumberEdit>("ExchangeRate");
            this.ReachDate = base.GetControl<DateEdit>("ReachDate");
            this.Tel = base.GetControl<XWSelectorEdit>("Tel");
            this.GoodsNumber = base.GetControl<TextEdit>("GoodsNumber");
            this.PackWay = base.GetControl<TextEdit>("PackWay");
            this.WayBillcode = base.GetControl<TextEdit>("WayBillcode");
            this.Explain = base.GetControl<XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.entryCode = base.GetControl<TextEdit>("entryCode");
            this.FlowPanel1 = base.GetControl<FlowPanel>("FlowPanel1");
            this.ystotal = base.GetControl<TextLabel>("ystotal");
            this.yftotal = base.GetControl<TextLabel>("yftotal");
            this.yustotal = base.GetControl<TextLabel>("yustotal");
            this.yuftotal = base.GetControl<TextLabel>("yuftotal");
            this.ysyftotal = base.GetControl<TextLabel>("ysyftotal");
            this.pnlList = base.GetControl<VPanel>("pnlList");
            this.customPanel = base.GetControl<VPanel>("customPanel");
            // The eighteen hotkeys are kept as locals, not fields, so their handlers can only be
            // attached in this method.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey __hotkey3 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            Galbenia.Windows.Controls.Hotkey __hotkey4 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
            Galbenia.Windows.Controls.Hotkey __hotkey5 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
            Galbenia.Windows.Controls.Hotkey __hotkey6 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
            Galbenia.Windows.Controls.Hotkey __hotkey7 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey7");
            Galbenia.Windows.Controls.Hotkey __hotkey8 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey8");
            Galbenia.Windows.Controls.Hotkey __hotkey9 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey9");
            Galbenia.Windows.Controls.Hotkey __hotkey10 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey10");
            Galbenia.Windows.Controls.Hotkey __hotkey11 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey11");
            Galbenia.Windows.Controls.Hotkey __hotkey12 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey12");
            Galbenia.Windows.Controls.Hotkey __hotkey13 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey13");
            Galbenia.Windows.Controls.Hotkey __hotkey14 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey14");
            Galbenia.Windows.Controls.Hotkey __hotkey15 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey15");
            Galbenia.Windows.Controls.Hotkey __hotkey16 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey16");
            Galbenia.Windows.Controls.Hotkey __hotkey17 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey17");
            Galbenia.Windows.Controls.Hotkey __hotkey18 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey18");
            // Grid is fetched before its columns. Each column key carries the grid's name and a
            // column name, and the local name repeats that key.
            this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // Twenty-nine column locals follow. Every one gets at least one subscription below,
            // and none is stored on the form.
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn7 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn8 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn9 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn10 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn11 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn12 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn13 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn14 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn15 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn16 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn17 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn17");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn18 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn18");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn19 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn19");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn20 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn20");
            Galbenia.Windows.Controls.DropDownColumn __卍Grid卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn2 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn2");
            Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn21 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn21");
            this.MultAtypeSelect = base.GetControl<Button>("MultAtypeSelect");
            this.Atype = base.GetControl<XWSelectorEdit>("Atype");
            this.preTotal = base.GetControl<NumberEdit>("preTotal");
            this.syspreTotal = base.GetControl<NumberEdit>("syspreTotal");
            this.NTotalInmoney = base.GetControl<NumberEdit>("NTotalInmoney");
            this.TotalInmoney = base.GetControl<NumberEdit>("TotalInmoney");
            this.UserCodeOrFullName = base.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Button>("QueryPtype");
            this.stopdetails = base.GetControl<Button>("stopdetails");
            this.freestopdetails = base.GetControl<Button>("freestopdetails");
            this.auditBill = base.GetControl<Button>("auditBill");
            this.auditBillProcess = base.GetControl<Button>("auditBillProcess");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.LoadQuoteAskBill = base.GetControl<Button>("LoadQuoteAskBill");
            this.LoadDraft = base.GetControl<Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.btnQueryBill = base.GetControl<Button>("btnQueryBill");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            // Explicit cast: if Action holds some other type, this throws InvalidCastException
            // before any handler is attached. All the handler names below must exist on
            // SaleOrderBillAction.
            CarpaClient.Vch.SaleOrderBillAction action = (CarpaClient.Vch.SaleOrderBillAction)this.Action;
			// Closing passes CancelEventArgs, whose Cancel flag is the standard way for
			// doFormClose to ask that the close be stopped.
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.Loaded += new System.EventHandler(action.doLoaded);
			// The bill-level Tax and Discount editors come first, then the menu items.
			this.Tax.Change += new System.EventHandler(action.doChangeBillTax);
			this.Discount.Change += new System.EventHandler(action.doChangeBillDiscount);
			this.VipInput.Click += new System.EventHandler(action.doVipCardInput);
			// Each menu item has exactly one Click handler. The only handler shared with another
			// control is doVipCardInput, bound to VipInput and __hotkey1.
			this.PricetableBtn.Click += new System.EventHandler(action.ShowPriceRule);
			this.StockQtyInTime.Click += new System.EventHandler(action.doStockQtyInTime);
			this.StockPriceInfo.Click += new System.EventHandler(action.doPmPriceInfo);
			this.ArlimitQuery.Click += new System.EventHandler(action.doArlimtQuery);
			this.btypeDetail.Click += new System.EventHandler(action.DoBtypeDetailClick);
			this.ptypeDetail.Click += new System.EventHandler(action.DoPtypeDetailClick);
			this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
			this.StockDistribute.Click += new System.EventHandler(action.doStockDistribute);
			this.ImportBill.Click += new System.EventHandler(action.doImportBill);
			this.PriceAdjust.Click += new System.EventHandler(action.doPriceAdjust);
			this.HistoryBj.Click += new System.EventHandler(action.doHistoryBj);
			this.HistoryOrder.Click += new System.EventHandler(action.doHistoryOrder);
			this.HisSaleInof.Click += new System.EventHandler(action.doShowHisSaleInfo);
			this.VirtualKcXj.Click += new System.EventHandler(action.doHistoryKcXj);
			this.VkInof.Click += new System.EventHandler(action.doShowVkInfo);
			this.PreSettle.Click += new System.EventHandler(action.doPreSettle);
			this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
			this.modifyBill.Click += new System.EventHandler(action.doModiBill);
			this.RedWord.Click += new System.EventHandler(action.doRedWord);
			this.btnExplain.Click += new System.EventHandler(action.doBtnExplain);
			this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
			this.btnImport.Click += new System.EventHandler(action.doImport);
			this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
			this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
			this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
			this.RefreshVirtualStock.Click += new System.EventHandler(action.RefreshVirtualStock);
			this.ProduceModel.Click += new System.EventHandler(action.ImportProduceModel);
			this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
			// BillDate and BillCode share doDataChange. The same handler is bound again for
			// Department, ReachDate, Tel and Grid, six bindings in all.
			this.BillDate.Change += new System.EventHandler(action.doDataChange);
			this.BillCode.Change += new System.EventHandler(action.doDataChange);
			this.Subsite.Change += new System.EventHandler(action.doStypeChange);
			this.Btype.Change += new System.EventHandler(action.doBtypeChange);
			// SelectorSelected uses SelectorSelectedEventArgs, unlike the plain Change that Btype
			// also raises.
			this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
			// Denominated shares doBtypeChange with Btype.
			this.Denominated.Change += new System.EventHandler(action.doBtypeChange);
			this.Employee.Change += new System.EventHandler(action.doEtypeChange);
			this.Department.Change += new System.EventHandler(action.doDataChange);
			this.Stock.Change += new System.EventHandler(action.doKtypeChange);
			this.Currency.Change += new System.EventHandler(action.CurrencyChange);
			this.ExchangeRate.Change += new System.EventHandler(action.RateChange);
			this.ReachDate.Change += new System.EventHandler(action.doDataChange);
			// Tel is the only header selector with both EnterPress and Change wired, and its
			// Change uses the shared doDataChange.
			this.Tel.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doCarriageUnitEnterPress);
			this.Tel.Change += new System.EventHandler(action.doDataChange);
			this.Explain.Change += new System.EventHandler(action.doExpDataChange);
			this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
			this.Comment.Change += new System.EventHandler(action.doComDataChange);
			this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
			// entryCode takes only Enter presses.
			this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
			// Hotkeys bind by index. __hotkey1 shares doVipCardInput with VipInput, and __hotkey3
			// and __hotkey8 both run doPjtm.
			__hotkey1.Execute += new System.EventHandler(action.doVipCardInput);
			__hotkey2.Execute += new System.EventHandler(action.doSsFocus);
			__hotkey3.Execute += new System.EventHandler(action.doPjtm);
			__hotkey4.Execute += new System.EventHandler(action.doGridFocus);
			__hotkey5.Execute += new System.EventHandler(action.doTmdh);
			__hotkey6.Execute += new System.EventHandler(action.doSaveDraft);
			__hotkey7.Execute += new System.EventHandler(action.doLoadDraftBill);
			// This second binding of doPjtm means two different key bindings trigger the same
			// method.
			__hotkey8.Execute += new System.EventHandler(action.doPjtm);
			__hotkey9.Execute += new System.EventHandler(action.doChangeRowState);
			__hotkey10.Execute += new System.EventHandler(action.doBdMl);
			__hotkey11.Execute += new System.EventHandler(action.doXyed);
			__hotkey12.Execute += new System.EventHandler(action.doJgtz);
			__hotkey13.Execute += new System.EventHandler(action.doTmhd);
			__hotkey14.Execute += new System.EventHandler(action.doTmdy);
			__hotkey15.Execute += new System.EventHandler(action.doJjfx);
			__hotkey16.Execute += new System.EventHandler(action.doKlFocus);
			__hotkey17.Execute += new System.EventHandler(action.doSelPrice);
			__hotkey18.Execute += new System.EventHandler(action.doSelectGoodsNumber);
			// Deletion is wired at three points. SelectedRowDeleting takes CancelEventArgs,
			// RowDeleting takes DataGridRowDeletingEventArgs, and RowDeleted takes plain
			// EventArgs.
			this.Grid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.Grid_SelectedRowDeleting);
			// NewRecord passes DataGridNewRecordEventArgs to doNewRecord.
			this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
			// CellRendering goes to doCellRenderingOrder, and CellBeginEdit to
			// doGridCellBeginEdit.
			this.Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRenderingOrder);
			this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			// Double-clicking a row runs doDisplayRowSerial. Some columns below also handle
			// DoubleClick with their own methods.
			this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
			this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
			// Grid.Change goes to the same doDataChange as the header editors.
			this.Grid.Change += new System.EventHandler(action.doDataChange);
			this.Grid.RowDeleted += new System.EventHandler(action.doRowDeleted);
			this.Grid.RowDeleting += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowDeletingEventArgs>(action.DoRowDeleting);
			// Column Change events carry ColumnChangeEventArgs, not plain EventArgs, so these
			// handlers differ in signature from the header handlers.
			__卍Grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
			__卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCargoInfoChange);
			// xWSelectorColumn3 and xWSelectorColumn4 both run doPtypeChange, so that method is
			// reached from two columns.
			__卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
			__卍Grid卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
			__卍Grid卍xWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
			// The two date columns have separate handlers, doProduceDateInfoChange and
			// doValidDateChange.
			__卍Grid卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateInfoChange);
			__卍Grid卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doValidDateChange);
			// xWNumberColumn1 to 6 each get a Change handler only.
			__卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
			__卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTotalChange);
			__卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountPriceChange);
			__卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountTotalChange);
			__卍Grid卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxPriceChange);
			__卍Grid卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxTotalChange);
			// textColumn1 has only a DoubleClick handler, selectUnit, and no Change.
			__卍Grid卍textColumn1.DoubleClick += new System.EventHandler(action.selectUnit);
			// xWNumberColumn7 gets both DoubleClick (doQtyDblClick) and Change (doMQtyChange).
			// Columns 8, 10 and 18 also pair both events.
			__卍Grid卍xWNumberColumn7.DoubleClick += new System.EventHandler(action.doQtyDblClick);
			__卍Grid卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
			// xWNumberColumn8 runs doSelectPrice on DoubleClick, while __hotkey17 runs the
			// differently named doSelPrice.
			__卍Grid卍xWNumberColumn8.DoubleClick += new System.EventHandler(action.doSelectPrice);
			__卍Grid卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
			__卍Grid卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
			__卍Grid卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
			// xWNumberColumn10 runs InputBasicNumber on DoubleClick alongside doQtyChange on
			// Change.
			__卍Grid卍xWNumberColumn10.DoubleClick += new System.EventHandler(action.InputBasicNumber);
			__卍Grid卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
			__卍Grid卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
			__卍Grid卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
			__卍Grid卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
			__卍Grid卍xWNumberColumn15.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
			__卍Grid卍xWNumberColumn16.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
			__卍Grid卍xWNumberColumn17.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
			__卍Grid卍xWNumberColumn18.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
			// xWNumberColumn18 runs doSelectCurmTaxPrice on DoubleClick.
			__卍Grid卍xWNumberColumn18.DoubleClick += new System.EventHandler(action.doSelectCurmTaxPrice);
			__卍Grid卍xWNumberColumn19.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
			__卍Grid卍xWNumberColumn20.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
			// dropDownColumn1 runs onSelectChange, with a lowercase on prefix.
			__卍Grid卍dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.onSelectChange);
			__卍Grid卍textColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.CommentChange);
			// BeforeNotifyConfig uses the library's NotifyConfigEventHandler delegate, not
			// EventHandler<T>. The handler name SaleBillAction_BeforeNotifyConfig is used as it
			// stands.
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
			// xWNumberColumn21 gets no Change. Its GetDisplayText event lets doNoReferPriceText
			// supply the text the column shows.
			__卍Grid卍xWNumberColumn21.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoReferPriceText);
			// The account controls follow: MultAtypeSelect by Click, Atype by Change.
			this.MultAtypeSelect.Click += new System.EventHandler(action.doMultAtypeSelect);
			this.Atype.Change += new System.EventHandler(action.doAtypeChange);
			// Only preTotal of the four total editors gets a handler.
			this.preTotal.Change += new System.EventHandler(action.DoPerTotalChange);
			// doMultQueryPtype is bound to both EventHandler<EnterPressEventArgs> and
			// EventHandler. Its second parameter must therefore be EventArgs or object, so it
			// cannot read Enter-specific data without a type check.
			this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
			this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
			this.stopdetails.Click += new System.EventHandler(action.doStopDetails);
			this.freestopdetails.Click += new System.EventHandler(action.doFreeStopDetails);
			// Both audit buttons go to handlers spelled DoChech, and that spelling must be kept to
			// match the action's members.
			this.auditBill.Click += new System.EventHandler(action.DoChechBill);
			this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
			// acReport gets two callbacks: GetMasterData with ReportGetMasterDataEventArgs, and
			// InitDetailList with ReportInitDetailListEventArgs.
			this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
			this.LoadQuoteAskBill.Click += new System.EventHandler(action.doQuoteBillOrder);
			// LoadDraft's button runs doLoadOrder, while the draft hotkeys run doSaveDraft and
			// doLoadDraftBill.
			this.LoadDraft.Click += new System.EventHandler(action.doLoadOrder);
			this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
			this.btnQueryBill.Click += new System.EventHandler(action.doQueryBill);
            // Form-level Change is subscribed last, to doFormChange. It is separate from the
            // per-control doDataChange bindings above.
            this.Change += new System.EventHandler(action.doFormChange);
        }
    }
}
