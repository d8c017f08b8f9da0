/*
 * Binds the named controls of a bill-editing form to typed fields and sends their events to a
 * SendBackBillAction object. InitializeAction, the class's only method, works in two phases. First
 * it fetches each control by its string name through GetControl<T>, keeping most in internal
 * fields and some only in locals. Then it casts the form's Action to SendBackBillAction and
 * subscribes that object's methods to form, header, grid, column, hotkey, menu, button and report
 * events. Every handler bound here is a method of that one action object, so the state the
 * handlers share lives there or in the controls. The lookups must come first, because each +=
 * reads a field or local filled in the first phase.
 */
namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;
    using SelneFen.Vch;
    
    
    /// <summary>
    /// 销售退货单
    /// </summary>
    public class SendBackBillForm : Form
    {
        
        #region 控件
        
        /// <summary>
        /// lblTitle 控件。
        /// </summary>
        internal Label lblTitle;
        
        /// <summary>
        /// BillType 控件。
        /// </summary>
        internal HiddenField BillType;
        
        /// <summary>
        /// DefaultQty 控件。
        /// </summary>
        internal HiddenField DefaultQty;
        
        /// <summary>
        /// BillNumberId 控件。
        /// </summary>
        internal HiddenField BillNumberId;
        
        /// <summary>
        /// CheckIndex 控件。
        /// </summary>
        internal HiddenField CheckIndex;
        
        /// <summary>
        /// hdnGridReadOnly 控件。
        /// </summary>
        internal HiddenField hdnGridReadOnly;
        
        /// <summary>
        /// hdnMngSerial 控件。
        /// </summary>
        internal HiddenField hdnMngSerial;
        
        /// <summary>
        /// VipCardNo 控件。
        /// </summary>
        internal HiddenField VipCardNo;
        
        /// <summary>
        /// VipCardKl 控件。
        /// </summary>
        internal HiddenField VipCardKl;
        
        /// <summary>
        /// vipcardtypeid 控件。
        /// </summary>
        internal HiddenField vipcardtypeid;
        
        /// <summary>
        /// GridType 控件。
        /// </summary>
        internal HiddenField GridType;
        
        /// <summary>
        /// PriceTrack 控件。
        /// </summary>
        internal HiddenField PriceTrack;
        
        /// <summary>
        /// DoubleUnit 控件。
        /// </summary>
        internal HiddenField DoubleUnit;
        
        /// <summary>
        /// Costing 控件。
        /// </summary>
        internal HiddenField Costing;
        
        /// <summary>
        /// IfMultiCode 控件。
        /// </summary>
        internal HiddenField IfMultiCode;
        
        /// <summary>
        /// PrintOrder 控件。
        /// </summary>
        internal HiddenField PrintOrder;
        
        /// <summary>
        /// PrintDraft 控件。
        /// </summary>
        internal HiddenField PrintDraft;
        
        /// <summary>
        /// UserConfig 控件。
        /// </summary>
        internal HiddenField UserConfig;
        
        /// <summary>
        /// hdnIfSaleBackSerialIn 控件。
        /// </summary>
        internal HiddenField hdnIfSaleBackSerialIn;
        
        /// <summary>
        /// MultAtype 控件。
        /// </summary>
        internal HiddenField MultAtype;
        
        /// <summary>
        /// VipCardNote 控件。
        /// </summary>
        internal TextLabel VipCardNote;
        
        /// <summary>
        /// ktypeinfo 控件。
        /// </summary>
        internal HiddenField ktypeinfo;
        
        /// <summary>
        /// btypePrint 控件。
        /// </summary>
        internal HiddenField btypePrint;
        
        /// <summary>
        /// isini 控件。
        /// </summary>
        internal HiddenField isini;
        
        /// <summary>
        /// isyapi 控件。
        /// </summary>
        internal HiddenField isyapi;
        
        /// <summary>
        /// isom 控件。
        /// </summary>
        internal HiddenField isom;
        
        /// <summary>
        /// yapiorderid 控件。
        /// </summary>
        internal HiddenField yapiorderid;
        
        /// <summary>
        /// Checke 控件。
        /// </summary>
        internal TextLabel Checke;
        
        /// <summary>
        /// UpdateE 控件。
        /// </summary>
        internal TextLabel UpdateE;
        
        /// <summary>
        /// Checker 控件。
        /// </summary>
        internal TextLabel Checker;
        
        /// <summary>
        /// Tallyer 控件。
        /// </summary>
        internal TextLabel Tallyer;
        
        /// <summary>
        /// Tax 控件。
        /// </summary>
        internal NumberEdit Tax;
        
        /// <summary>
        /// Discount 控件。
        /// </summary>
        internal NumberEdit Discount;
        
        /// <summary>
        /// btnAllDiscount 控件。
        /// </summary>
        internal Button btnAllDiscount;
        
        /// <summary>
        /// PriceType 控件。
        /// </summary>
        internal DropDownEdit PriceType;
        
        /// <summary>
        /// BillAssistant 控件。
        /// </summary>
        internal XWMenuButton BillAssistant;
        
        /// <summary>
        /// pmDropDown 控件。
        /// </summary>
        internal PopupMenu pmDropDown;
        
        /// <summary>
        /// PricetableBtn 控件。
        /// </summary>
        internal MenuItem PricetableBtn;
        
        /// <summary>
        /// StockQtyInTime 控件。
        /// </summary>
        internal MenuItem StockQtyInTime;
        
        /// <summary>
        /// StockPriceInfo 控件。
        /// </summary>
        internal MenuItem StockPriceInfo;
        
        /// <summary>
        /// ImportBill 控件。
        /// </summary>
        internal MenuItem ImportBill;
        
        /// <summary>
        /// PriceAdjust 控件。
        /// </summary>
        internal MenuItem PriceAdjust;
        
        /// <summary>
        /// HisSaleInof 控件。
        /// </summary>
        internal MenuItem HisSaleInof;
        
        /// <summary>
        /// ShowHeadDetail 控件。
        /// </summary>
        internal MenuItem ShowHeadDetail;
        
        /// <summary>
        /// modifyBill 控件。
        /// </summary>
        internal MenuItem modifyBill;
        
        /// <summary>
        /// RedWord 控件。
        /// </summary>
        internal MenuItem RedWord;
        
        /// <summary>
        /// btnBillLog 控件。
        /// </summary>
        internal MenuItem btnBillLog;
        
        /// <summary>
        /// btnUpFile 控件。
        /// </summary>
        internal MenuItem btnUpFile;
        
        /// <summary>
        /// btnPrintRecord 控件。
        /// </summary>
        internal MenuItem btnPrintRecord;
        
        /// <summary>
        /// btnImport 控件。
        /// </summary>
        internal MenuItem btnImport;
        
        /// <summary>
        /// btnAddPrintCount 控件。
        /// </summary>
        internal MenuItem btnAddPrintCount;
        
        /// <summary>
        /// btnBillCustom 控件。
        /// </summary>
        internal MenuItem btnBillCustom;
        
        /// <summary>
        /// btnSendMessage 控件。
        /// </summary>
        internal MenuItem btnSendMessage;
        
        /// <summary>
        /// DeleteIsQtyZero 控件。
        /// </summary>
        internal MenuItem DeleteIsQtyZero;
        
        /// <summary>
        /// FlowPanelParent 控件。
        /// </summary>
        internal VPanel FlowPanelParent;
        
        /// <summary>
        /// FlowPanel 控件。
        /// </summary>
        internal FlowPanel FlowPanel;
        
        /// <summary>
        /// BillDate 控件。
        /// </summary>
        internal DateEdit BillDate;
        
        /// <summary>
        /// BillCode 控件。
        /// </summary>
        internal TextEdit BillCode;
        
        /// <summary>
        /// Subsite 控件。
        /// </summary>
        internal XWSelectorEdit Subsite;
        
        /// <summary>
        /// Btype 控件。
        /// </summary>
        internal XWSelectorEdit Btype;
        
        /// <summary>
        /// Denominated 控件。
        /// </summary>
        internal XWSelectorEdit Denominated;
        
        /// <summary>
        /// Employee 控件。
        /// </summary>
        internal XWSelectorEdit Employee;
        
        /// <summary>
        /// Department 控件。
        /// </summary>
        internal XWSelectorEdit Department;
        
        /// <summary>
        /// Stock 控件。
        /// </summary>
        internal XWSelectorEdit Stock;
        
        /// <summary>
        /// Currency 控件。
        /// </summary>
        internal DropDownEdit Currency;
        
        /// <summary>
        /// ExchangeRate 控件。
        /// </summary>
        internal NumberEdit ExchangeRate;
        
        /// <summary>
        /// CompleteTotal 控件。
        /// </summary>
        internal NumberEdit CompleteTotal;
        
        /// <summary>
        /// InvoiceMoney 控件。
        /// </summary>
        internal NumberEdit InvoiceMoney;
        
        /// <summary>
        /// NCompleteTotal 控件。
        /// </summary>
        internal NumberEdit NCompleteTotal;
        
        /// <summary>
        /// NInvoiceMoney 控件。
        /// </summary>
        internal NumberEdit NInvoiceMoney;
        
        /// <summary>
        /// Explain 控件。
        /// </summary>
        internal XWSelectorEdit Explain;
        
        /// <summary>
        /// Comment 控件。
        /// </summary>
        internal XWSelectorEdit Comment;
        
        /// <summary>
        /// IfInvoice 控件。
        /// </summary>
        internal CheckBox IfInvoice;
        
        /// <summary>
        /// StockInDeadline 控件。
        /// </summary>
        internal DateLimitEdit StockInDeadline;
        
        /// <summary>
        /// entryCode 控件。
        /// </summary>
        internal TextEdit entryCode;
        
        /// <summary>
        /// ystotal 控件。
        /// </summary>
        internal TextLabel ystotal;
        
        /// <summary>
        /// yftotal 控件。
        /// </summary>
        internal TextLabel yftotal;
        
        /// <summary>
        /// ysyftotal 控件。
        /// </summary>
        internal TextLabel ysyftotal;
        
        /// <summary>
        /// pnlList 控件。
        /// </summary>
        internal VPanel pnlList;
        
        /// <summary>
        /// customPanel 控件。
        /// </summary>
        internal VPanel customPanel;
        
        /// <summary>
        /// Grid 控件。
        /// </summary>
        internal XWGrid Grid;
        
        /// <summary>
        /// SerialPanel 控件。
        /// </summary>
        internal ExpandablePageControl SerialPanel;
        
        /// <summary>
        /// SerialPanelRun 控件。
        /// </summary>
        internal Run SerialPanelRun;
        
        /// <summary>
        /// UserCodeOrFullName 控件。
        /// </summary>
        internal DropDownEdit UserCodeOrFullName;
        
        /// <summary>
        /// QueryFilter 控件。
        /// </summary>
        internal TextEdit QueryFilter;
        
        /// <summary>
        /// QueryPtype 控件。
        /// </summary>
        internal Button QueryPtype;
        
        /// <summary>
        /// auditBill 控件。
        /// </summary>
        internal Button auditBill;
        
        /// <summary>
        /// auditBillProcess 控件。
        /// </summary>
        internal Button auditBillProcess;
        
        /// <summary>
        /// btnPrint 控件。
        /// </summary>
        internal XWPrintButton btnPrint;
        
        /// <summary>
        /// acReport 控件。
        /// </summary>
        internal ReportAction acReport;
        
        /// <summary>
        /// SerialPrint 控件。
        /// </summary>
        internal XWPrintButton SerialPrint;
        
        /// <summary>
        /// SerialPrintNum 控件。
        /// </summary>
        internal DropDownEdit SerialPrintNum;
        
        /// <summary>
        /// LoadSaleBill 控件。
        /// </summary>
        internal Button LoadSaleBill;
        
        /// <summary>
        /// LoadAuditBill 控件。
        /// </summary>
        internal Button LoadAuditBill;
        
        /// <summary>
        /// LoadDraft 控件。
        /// </summary>
        internal Button LoadDraft;
        
        /// <summary>
        /// VaildataDraft 控件。
        /// </summary>
        internal Button VaildataDraft;
        
        /// <summary>
        /// VaildataSave 控件。
        /// </summary>
        internal Button VaildataSave;
        
        /// <summary>
        /// btnQueryAtype 控件。
        /// </summary>
        internal Button btnQueryAtype;
        
        /// <summary>
        /// btnQueryTransferAtype 控件。
        /// </summary>
        internal Button btnQueryTransferAtype;
        
        /// <summary>
        /// btnQueryBill 控件。
        /// </summary>
        internal Button btnQueryBill;
        
        /// <summary>
        /// Import 控件。
        /// </summary>
        internal Button Import;
        
        /// <summary>
        /// btnClose 控件。
        /// </summary>
        internal CloseButton btnClose;
        #endregion
        
        /// <summary>
        /// 初始化属性。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // First phase: each call asks the base Form for the control registered under the given
            // string and types it as the given T. The string is the key, not the field name, so
            // renaming a field leaves its lookup unchanged, and the string must stay equal to the
            // name the control was registered with. The fields are internal, so other types in
            // this assembly can reach the controls once this method has run; until then they hold
            // null. The DebuggerNonUserCode attribute makes the debugger step over this method
            // under Just My Code.
            this.lblTitle = this.GetControl<Label>("lblTitle");
            // The hidden fields from BillType through yapiorderid get no handler in this method.
            // They are kept in fields only so that code outside this method can read or set them
            // by reference instead of by string lookup.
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
            this.hdnIfSaleBackSerialIn = this.GetControl<HiddenField>("hdnIfSaleBackSerialIn");
            this.MultAtype = this.GetControl<HiddenField>("MultAtype");
            // VipCardNote sits among the hidden fields but is fetched as a TextLabel. The type
            // argument of each call must name the control's real type, not the type of its
            // neighbours.
            this.VipCardNote = this.GetControl<TextLabel>("VipCardNote");
            this.ktypeinfo = this.GetControl<HiddenField>("ktypeinfo");
            this.btypePrint = this.GetControl<HiddenField>("btypePrint");
            this.isini = this.GetControl<HiddenField>("isini");
            this.isyapi = this.GetControl<HiddenField>("isyapi");
            this.isom = this.GetControl<HiddenField>("isom");
            this.yapiorderid = this.GetControl<HiddenField>("yapiorderid");
            // __hotkey1 is kept only in a local, because it is needed just long enough to
            // subscribe doGridFocus to its Execute event in the second phase. No field holds it
            // afterward.
            Hotkey __hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            // Checke, UpdateE, Checker and Tallyer are TextLabels that get no handler in this
            // method.
            this.Checke = this.GetControl<TextLabel>("Checke");
            this.UpdateE = this.GetControl<TextLabel>("UpdateE");
            this.Checker = this.GetControl<TextLabel>("Checker");
            this.Tallyer = this.GetControl<TextLabel>("Tallyer");
            // Tax and Discount are NumberEdits whose Change events go to doChangeBillTax and
            // doChangeBillDiscount. btnAllDiscount, fetched next, is bound to doAllDiscount, so
            // the three controls have separate entry points on the action.
            this.Tax = this.GetControl<NumberEdit>("Tax");
            this.Discount = this.GetControl<NumberEdit>("Discount");
            this.btnAllDiscount = this.GetControl<Button>("btnAllDiscount");
            // PriceType, BillAssistant and pmDropDown get no handler here. Each MenuItem fetched
            // after them, from PricetableBtn to DeleteIsQtyZero, gets exactly one Click handler in
            // the second phase.
            this.PriceType = this.GetControl<DropDownEdit>("PriceType");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            this.PricetableBtn = this.GetControl<MenuItem>("PricetableBtn");
            this.StockQtyInTime = this.GetControl<MenuItem>("StockQtyInTime");
            this.StockPriceInfo = this.GetControl<MenuItem>("StockPriceInfo");
            this.ImportBill = this.GetControl<MenuItem>("ImportBill");
            this.PriceAdjust = this.GetControl<MenuItem>("PriceAdjust");
            this.HisSaleInof = this.GetControl<MenuItem>("HisSaleInof");
            this.ShowHeadDetail = this.GetControl<MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<MenuItem>("modifyBill");
            this.RedWord = this.GetControl<MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
            this.btnImport = this.GetControl<MenuItem>("btnImport");
            this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<MenuItem>("btnSendMessage");
            this.DeleteIsQtyZero = this.GetControl<MenuItem>("DeleteIsQtyZero");
            // FlowPanelParent and FlowPanel are containers with no handlers in this method. They
            // are kept as fields so other code can reach them directly.
            this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
            // Header editors from BillDate to Stock. Several share handlers: BillDate, BillCode
            // and Department all go to doDataChange, and Btype and Denominated both go to
            // doBtypeChange. An edit in any of them therefore runs the same action method.
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.Btype = this.GetControl<XWSelectorEdit>("Btype");
            this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.Stock = this.GetControl<XWSelectorEdit>("Stock");
            // Currency's Change goes to CurrencyChange and ExchangeRate's goes to RateChange, so
            // these two get separate handlers rather than the shared doDataChange.
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
            // Of the four totals, only NCompleteTotal and NInvoiceMoney get Change handlers
            // (doNCompleteTotalChange and doNInvoiceMoneyChange). CompleteTotal and InvoiceMoney
            // get none in this method.
            this.CompleteTotal = this.GetControl<NumberEdit>("CompleteTotal");
            this.InvoiceMoney = this.GetControl<NumberEdit>("InvoiceMoney");
            this.NCompleteTotal = this.GetControl<NumberEdit>("NCompleteTotal");
            this.NInvoiceMoney = this.GetControl<NumberEdit>("NInvoiceMoney");
            // Explain and Comment each get two handlers, one for Change and one for EnterPress.
            // This gives separate entry points for editing the value and for pressing Enter in it.
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            // IfInvoice gets no handler here. StockInDeadline, fetched next, reports its Change
            // through the shared doDataChange.
            this.IfInvoice = this.GetControl<CheckBox>("IfInvoice");
            this.StockInDeadline = this.GetControl<DateLimitEdit>("StockInDeadline");
            // entryCode subscribes only to EnterPress (DoEntryCodeEnter), not to Change. Its
            // handler runs when Enter is pressed, not on each keystroke.
            this.entryCode = this.GetControl<TextEdit>("entryCode");
            // ystotal, yftotal and ysyftotal are TextLabels, and pnlList and customPanel are
            // panels. None of them gets a handler in this method.
            this.ystotal = this.GetControl<TextLabel>("ystotal");
            this.yftotal = this.GetControl<TextLabel>("yftotal");
            this.ysyftotal = this.GetControl<TextLabel>("ysyftotal");
            this.pnlList = this.GetControl<VPanel>("pnlList");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            // The other three hotkeys, like __hotkey1, live only in locals. Their Execute events
            // go to doCtrlShiftF2, doSelectGoodsNumber and doChangeRowState.
            Hotkey __hotkey2 = this.GetControl<Hotkey>("__hotkey2");
            Hotkey __hotkey3 = this.GetControl<Hotkey>("__hotkey3");
            Hotkey __hotkey4 = this.GetControl<Hotkey>("__hotkey4");
            // Grid gets seven handlers below: Change, NewRecord, CellBeginEdit, RowDoubleClick,
            // SelectionBeforeChanged, SelectionChanged and RowDeleted. Its columns are fetched on
            // the lines that follow.
            this.Grid = this.GetControl<XWGrid>("Grid");
            // Grid columns are fetched through the same GetControl<T> as top-level controls. The
            // key is the whole string, including the leading underscores and the 卍 separators, so
            // it must be kept character for character. The columns are held only in locals because
            // this method needs them only to subscribe their events.
            XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            XWSelectorColumn __卍Grid卍xWSelectorColumn4 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            XWSelectorColumn __卍Grid卍xWSelectorColumn5 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            // The two date columns share one Change handler, doProduceDateOrValidDateEnter. An
            // edit in either column reaches the same method.
            DateColumn __卍Grid卍dateColumn1 = this.GetControl<DateColumn>("__卍Grid卍dateColumn1");
            DateColumn __卍Grid卍dateColumn2 = this.GetControl<DateColumn>("__卍Grid卍dateColumn2");
            // The number columns split by their bindings. Columns 1 to 24 each have a Change
            // handler, with column 8 also having DoubleClick. Columns 25 and 26 have both
            // GetDisplayText and Change, and column 27 has only GetDisplayText.
            XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWNumberColumn __卍Grid卍xWNumberColumn4 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            XWNumberColumn __卍Grid卍xWNumberColumn5 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            XWNumberColumn __卍Grid卍xWNumberColumn6 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            // textColumn1 is fetched between number columns 6 and 7. Its only binding is
            // DoubleClick, to selectUnit, with a plain EventHandler instead of the
            // ColumnChangeEventArgs form.
            TextColumn __卍Grid卍textColumn1 = this.GetControl<TextColumn>("__卍Grid卍textColumn1");
            XWNumberColumn __卍Grid卍xWNumberColumn7 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            XWNumberColumn __卍Grid卍xWNumberColumn8 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            XWNumberColumn __卍Grid卍xWNumberColumn9 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            XWNumberColumn __卍Grid卍xWNumberColumn10 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            XWNumberColumn __卍Grid卍xWNumberColumn11 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            XWNumberColumn __卍Grid卍xWNumberColumn12 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            XWNumberColumn __卍Grid卍xWNumberColumn13 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            XWNumberColumn __卍Grid卍xWNumberColumn14 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            XWNumberColumn __卍Grid卍xWNumberColumn15 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            XWNumberColumn __卍Grid卍xWNumberColumn16 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            XWNumberColumn __卍Grid卍xWNumberColumn17 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn17");
            XWNumberColumn __卍Grid卍xWNumberColumn18 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn18");
            XWNumberColumn __卍Grid卍xWNumberColumn19 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn19");
            XWNumberColumn __卍Grid卍xWNumberColumn20 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn20");
            XWNumberColumn __卍Grid卍xWNumberColumn21 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn21");
            XWNumberColumn __卍Grid卍xWNumberColumn22 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn22");
            XWNumberColumn __卍Grid卍xWNumberColumn23 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn23");
            XWNumberColumn __卍Grid卍xWNumberColumn24 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn24");
            XWNumberColumn __卍Grid卍xWNumberColumn25 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn25");
            XWNumberColumn __卍Grid卍xWNumberColumn26 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn26");
            // The last four columns are of different kinds. dropDownColumn1 reports Change to
            // onSelectChange, xWDynamicColumn1 raises BeforeNotifyConfig, xWNumberColumn27
            // supplies display text, and rowDeleteColumn1 raises Click.
            DropDownColumn __卍Grid卍dropDownColumn1 = this.GetControl<DropDownColumn>("__卍Grid卍dropDownColumn1");
            XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            XWNumberColumn __卍Grid卍xWNumberColumn27 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn27");
            RowDeleteColumn __卍Grid卍rowDeleteColumn1 = this.GetControl<RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            // SerialPanel, SerialPanelRun and UserCodeOrFullName get no handlers in this method.
            this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
            this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
            // QueryFilter and QueryPtype both lead to doMultQueryPtype, one through EnterPress and
            // one through Click. Pressing Enter in the filter and clicking the button reach the
            // same method name.
            this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Button>("QueryPtype");
            // The two audit buttons get separate handlers, DoChechBill and DoChechBillProcess.
            this.auditBill = this.GetControl<Button>("auditBill");
            this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
            // btnPrint and SerialPrint are print buttons with no handlers here. The ReportActions
            // acReport and __reportAction1, fetched around them, are the objects that get report
            // events in the second phase.
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
            // __reportAction1 is kept only as a local, unlike acReport, which has a field. Its two
            // report events are subscribed below.
            ReportAction __reportAction1 = this.GetControl<ReportAction>("__reportAction1");
            // SerialPrintNum is a drop-down with no handler in this method.
            this.SerialPrintNum = this.GetControl<DropDownEdit>("SerialPrintNum");
            // The three load buttons get distinct Click handlers: doOldBill, doLoadAuditBill and
            // doLoadDraft.
            this.LoadSaleBill = this.GetControl<Button>("LoadSaleBill");
            this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Button>("LoadDraft");
            // VaildataDraft and VaildataSave both go to doVaildata. Because one method serves both
            // buttons, any difference in what happens must come from the sender argument or from
            // state that method reads.
            this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Button>("VaildataSave");
            // btnQueryAtype and btnQueryTransferAtype share doQueryAuditAtype in the same way, so
            // the clicked button reaches the handler only as the sender.
            this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
            this.btnQueryTransferAtype = this.GetControl<Button>("btnQueryTransferAtype");
            this.btnQueryBill = this.GetControl<Button>("btnQueryBill");
            this.Import = this.GetControl<Button>("Import");
            // btnClose is the last control fetched and gets no handler in this method.
            this.btnClose = this.GetControl<CloseButton>("btnClose");
      // Second phase: Action is cast explicitly, so a form whose Action is any other type throws
      // InvalidCastException here, before any handler is attached. Each += adds to whatever
      // handlers an event already has. Running this method twice on one form would therefore call
      // every handler twice per event. If a lookup above had produced null, the += on that control
      // would throw NullReferenceException.
      SendBackBillAction _sao; _sao = (SendBackBillAction)this.Action;
            // These are form-level events. Change goes to doFormChange, Closing to doFormClose and
            // Loaded to doLoaded. Closing carries CancelEventArgs, whose Cancel property is how a
            // handler of that event type can ask to keep the form open.
            this.Change += new System.EventHandler(_sao.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(_sao.doFormClose);
            this.Loaded += new System.EventHandler(_sao.doLoaded);
            // __hotkey1's Execute goes to doGridFocus. The local from the first phase is used here
            // and nowhere else.
            __hotkey1.Execute += new System.EventHandler(_sao.doGridFocus);
            // Bill-level tax and discount edits each have their own handler, and btnAllDiscount's
            // click is bound right after.
            this.Tax.Change += new System.EventHandler(_sao.doChangeBillTax);
            this.Discount.Change += new System.EventHandler(_sao.doChangeBillDiscount);
            this.btnAllDiscount.Click += new System.EventHandler(_sao.doAllDiscount);
            // Each MenuItem from here to DeleteIsQtyZero gets exactly one Click handler. Their
            // names differ in casing (DoUpFile and DoDeleteIsQtyZero against the rest), so they
            // must be used exactly as spelled on the action.
            this.PricetableBtn.Click += new System.EventHandler(_sao.ShowPriceRule);
            this.StockQtyInTime.Click += new System.EventHandler(_sao.doStockQtyInTime);
            this.StockPriceInfo.Click += new System.EventHandler(_sao.doPmPriceInfo);
            this.ImportBill.Click += new System.EventHandler(_sao.doImportBill);
            this.PriceAdjust.Click += new System.EventHandler(_sao.doPriceAdjust);
            this.HisSaleInof.Click += new System.EventHandler(_sao.doShowHisSaleInfo);
            this.ShowHeadDetail.Click += new System.EventHandler(_sao.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(_sao.doModiBill);
            this.RedWord.Click += new System.EventHandler(_sao.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(_sao.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(_sao.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(_sao.dobtnPrintRecord);
            this.btnImport.Click += new System.EventHandler(_sao.doImport);
            this.btnAddPrintCount.Click += new System.EventHandler(_sao.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(_sao.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(_sao.doSendMessage);
            this.DeleteIsQtyZero.Click += new System.EventHandler(_sao.DoDeleteIsQtyZero);
            // doDataChange is bound to BillDate, BillCode, Department, StockInDeadline and Grid.
            // Any change to those five controls runs this one method.
            this.BillDate.Change += new System.EventHandler(_sao.doDataChange);
            this.BillCode.Change += new System.EventHandler(_sao.doDataChange);
            // Subsite's Change goes to doStypeChange, its own handler rather than the shared
            // doDataChange.
            this.Subsite.Change += new System.EventHandler(_sao.doStypeChange);
            // Btype gets two events. Change goes to doBtypeChange, and SelectorSelected, which
            // carries SelectorSelectedEventArgs, goes to doBtypeSelectorSelected.
            this.Btype.Change += new System.EventHandler(_sao.doBtypeChange);
            this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(_sao.doBtypeSelectorSelected);
            // Denominated reuses doBtypeChange, so the same method runs whether Btype or
            // Denominated changed.
            this.Denominated.Change += new System.EventHandler(_sao.doBtypeChange);
            // Employee goes to doEtypeChange, while Department's Change goes to the shared
            // doDataChange.
            this.Employee.Change += new System.EventHandler(_sao.doEtypeChange);
            this.Department.Change += new System.EventHandler(_sao.doDataChange);
            // Stock's Change goes to doSendBackKtypeChange. This is separate from the grid's own
            // stock column, which reports to doGridStockChange.
            this.Stock.Change += new System.EventHandler(_sao.doSendBackKtypeChange);
            // Currency and ExchangeRate changes each reach a dedicated method on the action.
            this.Currency.Change += new System.EventHandler(_sao.CurrencyChange);
            this.ExchangeRate.Change += new System.EventHandler(_sao.RateChange);
            // Only the N-prefixed totals are wired. Changes to CompleteTotal and InvoiceMoney
            // raise nothing that this method handles.
            this.NCompleteTotal.Change += new System.EventHandler(_sao.doNCompleteTotalChange);
            this.NInvoiceMoney.Change += new System.EventHandler(_sao.doNInvoiceMoneyChange);
            // Explain sends Change to doExpDataChange and EnterPress to doExpEnterPress. Comment,
            // next, follows the same pattern with doComDataChange and doComEnterPress.
            this.Explain.Change += new System.EventHandler(_sao.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(_sao.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(_sao.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(_sao.doComEnterPress);
            this.StockInDeadline.Change += new System.EventHandler(_sao.doDataChange);
            // entryCode reacts only to Enter, through DoEntryCodeEnter, which takes
            // EnterPressEventArgs.
            this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(_sao.DoEntryCodeEnter);
            // The remaining hotkeys fire doCtrlShiftF2, doSelectGoodsNumber and doChangeRowState
            // on Execute.
            __hotkey2.Execute += new System.EventHandler(_sao.doCtrlShiftF2);
            __hotkey3.Execute += new System.EventHandler(_sao.doSelectGoodsNumber);
            __hotkey4.Execute += new System.EventHandler(_sao.doChangeRowState);
            // Grid-wide events. Change joins the shared doDataChange, and NewRecord and
            // CellBeginEdit carry their own argument types to doNewRecord and doGridCellBeginEdit.
            this.Grid.Change += new System.EventHandler(_sao.doDataChange);
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(_sao.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(_sao.doGridCellBeginEdit);
            // A row double-click goes to doDisplayRowSerial. Selection is split into
            // SelectionBeforeChanged (doSelectionBeforeChanged) and SelectionChanged
            // (doLoadSerial). These are two separate events, so the grid's raising order decides
            // which handler runs first, not the order of these lines.
            this.Grid.RowDoubleClick += new System.EventHandler(_sao.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(_sao.doSelectionBeforeChanged);
            this.Grid.SelectionChanged += new System.EventHandler(_sao.doLoadSerial);
            // Grid.RowDeleted is a plain EventHandler bound to onRowDelete. The same method name
            // is also bound to rowDeleteColumn1.Click, whose delegate type is different.
            this.Grid.RowDeleted += new System.EventHandler(_sao.onRowDelete);
            // xWSelectorColumn1 binds doViewOutSerial to both ShortcutPress and DoubleClick, so a
            // shortcut key and a double-click in that column reach the same method. Its
            // GetDisplayText event goes to doGetSNDisplayText.
            __卍Grid卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(_sao.doViewOutSerial);
            __卍Grid卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(_sao.doGetSNDisplayText);
            __卍Grid卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(_sao.doViewOutSerial);
            // xWSelectorColumn2 goes to doGridStockChange, columns 3 and 4 share doPtypeChange,
            // and column 5 goes to doItemChange.
            __卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doGridStockChange);
            __卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doPtypeChange);
            __卍Grid卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doPtypeChange);
            __卍Grid卍xWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doItemChange);
            // Both date columns feed doProduceDateOrValidDateEnter, which receives
            // ColumnChangeEventArgs.
            __卍Grid卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doProduceDateOrValidDateEnter);
            __卍Grid卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doProduceDateOrValidDateEnter);
            // Number columns 1 to 6 each have their own Change handler, from doPriceChange through
            // doTaxTotalChange.
            __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doPriceChange);
            __卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doTotalChange);
            __卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doDiscountPriceChange);
            __卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doDiscountTotalChange);
            __卍Grid卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doTaxPriceChange);
            __卍Grid卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doTaxTotalChange);
            // textColumn1's DoubleClick goes to selectUnit. It is the only column in this grid
            // whose binding is a plain EventHandler rather than a column-specific argument type.
            __卍Grid卍textColumn1.DoubleClick += new System.EventHandler(_sao.selectUnit);
            // Column 7's Change goes to doMQtyChange.
            __卍Grid卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doMQtyChange);
            // Column 8 has two bindings: DoubleClick goes to doSelectPrice and Change goes to
            // doCurmSalePriceChange.
            __卍Grid卍xWNumberColumn8.DoubleClick += new System.EventHandler(_sao.doSelectPrice);
            __卍Grid卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doCurmSalePriceChange);
            // Columns 9 to 14 each have a distinct Change handler.
            __卍Grid卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doNSaleTotalChange);
            __卍Grid卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doQtyChange);
            __卍Grid卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doNSalePriceChange);
            __卍Grid卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doUnitRateChange);
            __卍Grid卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doNQtyChange);
            __卍Grid卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doDiscountChange);
            // Columns 15 and 16 share doInvoiceQtyChange, and columns 17 and 18 (next lines) share
            // doGridNInvoiceMoneyChange. An edit in either column of a pair runs the same method.
            __卍Grid卍xWNumberColumn15.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doInvoiceQtyChange);
            __卍Grid卍xWNumberColumn16.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doInvoiceQtyChange);
            __卍Grid卍xWNumberColumn17.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doGridNInvoiceMoneyChange);
            __卍Grid卍xWNumberColumn18.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doGridNInvoiceMoneyChange);
            // Columns 19 to 24 each have their own Change handler.
            __卍Grid卍xWNumberColumn19.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doCurmDiscountPriceChange);
            __卍Grid卍xWNumberColumn20.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doNTotalChange);
            __卍Grid卍xWNumberColumn21.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doTaxChange);
            __卍Grid卍xWNumberColumn22.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doCurmTaxPriceChange);
            __卍Grid卍xWNumberColumn23.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doNTaxMoneyChange);
            __卍Grid卍xWNumberColumn24.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doNTaxTotalChange);
            // Columns 25 and 26 use the same GetDisplayText handler, doNoCostDisplayText, but
            // different Change handlers: doPriceChangeBySelf and doTotalChangeBySelf.
            __卍Grid卍xWNumberColumn25.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(_sao.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn25.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doPriceChangeBySelf);
            __卍Grid卍xWNumberColumn26.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(_sao.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn26.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.doTotalChangeBySelf);
            // The drop-down column's Change goes to onSelectChange.
            __卍Grid卍dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_sao.onSelectChange);
            // BeforeNotifyConfig uses the custom NotifyConfigEventHandler delegate, not
            // EventHandler<T>. SaleBillAction_BeforeNotifyConfig must match that delegate's
            // signature.
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(_sao.SaleBillAction_BeforeNotifyConfig);
            // Column 27 gets only a GetDisplayText handler, doNoReferPriceText, and no Change
            // handler.
            __卍Grid卍xWNumberColumn27.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(_sao.doNoReferPriceText);
            // rowDeleteColumn1.Click uses EventHandler<RowDeleteColumnClickEventArgs>, while
            // Grid.RowDeleted uses EventHandler. For onRowDelete to bind to both, the action must
            // offer a method that converts to each delegate type, either through overloads or a
            // parameter type broad enough for both.
            __卍Grid卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(_sao.onRowDelete);
            // Enter in QueryFilter and a click on QueryPtype lead to doMultQueryPtype with
            // different argument types, EnterPressEventArgs against plain EventArgs.
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(_sao.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(_sao.doMultQueryPtype);
            // The audit buttons call DoChechBill and DoChechBillProcess.
            this.auditBill.Click += new System.EventHandler(_sao.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(_sao.DoChechBillProcess);
            // acReport's InitDetailList and GetMasterData go to doInitReportDetailList and
            // doGetReportMasterData. __reportAction1 uses its own pair,
            // doGetSerialReportMasterData and doInitSerialReportDetailList, so the two reports get
            // their data from separate methods.
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(_sao.doInitReportDetailList);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(_sao.doGetReportMasterData);
            __reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(_sao.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(_sao.doInitSerialReportDetailList);
            // The load buttons call doOldBill, doLoadAuditBill and doLoadDraft.
            this.LoadSaleBill.Click += new System.EventHandler(_sao.doOldBill);
            this.LoadAuditBill.Click += new System.EventHandler(_sao.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(_sao.doLoadDraft);
            // Both validation buttons run doVaildata.
            this.VaildataDraft.Click += new System.EventHandler(_sao.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(_sao.doVaildata);
            // Both account-query buttons run doQueryAuditAtype.
            this.btnQueryAtype.Click += new System.EventHandler(_sao.doQueryAuditAtype);
            this.btnQueryTransferAtype.Click += new System.EventHandler(_sao.doQueryAuditAtype);
            // btnQueryBill goes to doQueryBill, and Import (next line) goes to ImportData. Import
            // is separate from the btnImport menu item, which goes to doImport.
            this.btnQueryBill.Click += new System.EventHandler(_sao.doQueryBill);
            // After this last subscription, every event bound in this method has exactly one
            // handler from it. A control that needs more behaviour must be added here or
            // subscribed elsewhere.
            this.Import.Click += new System.EventHandler(_sao.ImportData);
        }
    }
}
