/*
 * 系统：进销存系统
 * 子系统：采购模块
 * 描述：采购退货单
 */
using System;
using CarpaClient.Utils;
using System.Windows;
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System.Windows.Browser;
using System.ComponentModel;
using CarpaServer.Buy.Proxy;
using Carpa.Silverlight;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Code-behind for the purchase return bill screen. It keeps a field for each named control in
    /// its layout and routes the events it wires to a BuyBackBillAction, so the bill logic sits in
    /// that action and not in this class.
    /// </summary>
    public class BuyBackBillForm : Form
    {
        /// <summary>
        /// The control fields below have no initializers and are first assigned by name in
        /// InitializeAction, so they are null before it runs. They are internal, so other classes
        /// in this assembly can read or replace them directly.
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblTitle;
        /// <summary>
        /// Hidden fields hold values on the form that have no visible editor. InitializeAction
        /// looks each one up but attaches no event handler to any of them.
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
        internal Galbenia.Windows.Controls.HiddenField ktypeinfo;
        internal Galbenia.Windows.Controls.HiddenField btypePrint;
        internal Galbenia.Windows.Controls.HiddenField MultAtype;
        internal Galbenia.Windows.Controls.HiddenField isini;
        internal Galbenia.Windows.Controls.HiddenField isyapi;
        /// <summary>
        /// Read-only text labels. Like the hidden fields, they are only looked up in this class and
        /// get no handler.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        /// <summary>
        /// Bill-level tax and discount editors. Their Change events go to doChangeBillTax and
        /// doChangeBillDiscount. These are separate from the tax and discount columns inside the
        /// grid, which have their own handlers, doTaxChange and doDiscountChange.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Tax;
        internal Galbenia.Windows.Controls.NumberEdit Discount;
        internal Galbenia.Windows.Controls.DropDownEdit PriceType;
        /// <summary>
        /// A menu button and the popup it opens. The menu items after these two each route their
        /// Click to a different action handler.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        internal Galbenia.Windows.Controls.MenuItem ShowBalance;
        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
        internal Galbenia.Windows.Controls.MenuItem StockPriceInfo;
        internal Galbenia.Windows.Controls.MenuItem buypriceAnalysis;
        internal Galbenia.Windows.Controls.MenuItem ImportBill;
        internal Galbenia.Windows.Controls.MenuItem PriceAdjust;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnImport;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        /// <summary>
        /// Layout panels. No handlers are attached to them here; they are kept so the layout can be
        /// reached by reference.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        /// <summary>
        /// Header editors of the bill. BillDate, BillCode, Department and warehouseoutday share
        /// doDataChange. Btype and Denominated share doBtypeChange, so a change in either selector
        /// runs the same handler.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        /// <summary>
        /// Currency and ExchangeRate each have their own handler, CurrencyChange and RateChange.
        /// They are not routed to doDataChange like the plain header fields.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
        /// <summary>
        /// Of each pair of totals, only the N-prefixed editor (NCompleteTotal, NInvoiceMoney and
        /// later NChargeOffTotal) gets a Change handler in this class. CompleteTotal, InvoiceMoney
        /// and ChargeOffTotal are only looked up.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
        internal Galbenia.Windows.Controls.NumberEdit InvoiceMoney;
        internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
        internal Galbenia.Windows.Controls.NumberEdit NInvoiceMoney;
        /// <summary>
        /// Explain and Comment each subscribe to two events. Change goes to doExpDataChange or
        /// doComDataChange, and EnterPress goes to doExpEnterPress or doComEnterPress, so typing
        /// and pressing Enter reach different handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        /// <summary>
        /// entryCode gets only an EnterPress handler, DoEntryCodeEnter. Editing its text raises
        /// nothing in the action until Enter is pressed.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
        internal Galbenia.Windows.Controls.CheckBox IfInvoice;
        internal Galbenia.Windows.Controls.DateLimitEdit warehouseoutday;
        internal Galbenia.Windows.Controls.TextEdit linkAddr;
        internal Galbenia.Windows.Controls.TextEdit linkMan;
        internal Galbenia.Windows.Controls.TextEdit linkTel;
        internal Galbenia.Windows.Controls.CheckBox IsNeedTransport;
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// The main detail grid, typed as the project's FXGrid. InitializeAction casts it to
        /// DataGrid to reach the new-record, edit, selection, summary and rendering events. Its
        /// columns are fetched as separate controls, not through this field.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// Expandable page control and its Run element. They are held as fields only; the serial
        /// number logic is reached through grid events such as SelectionChanged and RowDoubleClick.
        /// </summary>
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        /// <summary>
        /// MultAtypeSelect has its own Click handler, doMultAtypeSelect. The Atype selector below
        /// it only reports changes through the shared doDataChange.
        /// </summary>
        internal Galbenia.Windows.Controls.Button MultAtypeSelect;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        /// <summary>
        /// Of these three amounts, only Preference has a dedicated handler, doPreferenceChange.
        /// TotalInmoney and AfterPreference both report through doDataChange.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        internal Galbenia.Windows.Controls.NumberEdit Preference;
        internal Galbenia.Windows.Controls.NumberEdit AfterPreference;
        internal Galbenia.Windows.Controls.Button btnAllDiscount;
        internal Galbenia.Windows.Controls.TextEdit ShowAllDiscount;
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        /// <summary>
        /// QueryFilter and QueryPtype are wired to the same doMultQueryPtype. Pressing Enter in the
        /// filter box therefore runs the same code as clicking the button.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        /// <summary>
        /// Two separate buttons with separate handlers: auditBill goes to DoChechBill and
        /// auditBillProcess goes to DoChechBillProcess.
        /// </summary>
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        /// <summary>
        /// Print buttons. Their report data comes from the two ReportAction objects. acReport is
        /// kept as a field; the second one is only a local inside InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        /// <summary>
        /// Buttons that load an existing bill, an audited bill or a draft. Each has its own Click
        /// handler: doOldBill, doLoadAuditBill and doLoadDraft.
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadBuyBill;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        /// <summary>
        /// VaildataDraft and VaildataSave are both wired to doVaildata. Both clicks run identical
        /// code unless the handler inspects the sender or other state to tell them apart.
        /// </summary>
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        internal Galbenia.Windows.Controls.Button Import;
        internal Galbenia.Windows.Controls.Button btnQueryBill;
        /// <summary>
        /// The close button gets no handler here. Closing the form raises the form's Closing event,
        /// which goes to doFormClose.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// The constructor does nothing. Control lookup and event wiring wait for InitializeAction,
        /// so fields are not usable right after construction.
        /// </summary>
        public BuyBackBillForm()
        {
        }

        /// <summary>
        /// Works in two phases. It first resolves each named control from the loaded layout, then
        /// subscribes action handlers to their events. The wiring dereferences the looked-up
        /// objects, so the lookups must come first. A second call on the same form would add every
        /// subscription again, and each event would then run its handler twice.
        /// </summary>
        protected override void InitializeAction()
        {
            // Each lookup passes the layout name and the expected control type to the base
            // GetControl. If any lookup that is later wired came back null, the subscription to it
            // below would throw a NullReferenceException.
            lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            DefaultQty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            hdnMngSerial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            GridType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            PriceTrack = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            DoubleUnit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            IfMultiCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            ktypeinfo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeinfo");
            btypePrint = base.GetControl<Galbenia.Windows.Controls.HiddenField>("btypePrint");
            MultAtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            isini = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            isyapi = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isyapi");
            // Hotkeys, grid columns and the second report action are held in locals, not fields.
            // They are needed only long enough to attach handlers, so nothing else in this class
            // can reach them after this method returns.
            Galbenia.Windows.Controls.Hotkey gridFocusHotkey = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            Tax = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
            Discount = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Discount");
            PriceType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
            BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            ShowBalance = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
            StockQtyInTime = base.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            StockPriceInfo = base.GetControl<Galbenia.Windows.Controls.MenuItem>("StockPriceInfo");
            buypriceAnalysis = base.GetControl<Galbenia.Windows.Controls.MenuItem>("buypriceAnalysis");
            ImportBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
            PriceAdjust = base.GetControl<Galbenia.Windows.Controls.MenuItem>("PriceAdjust");
            ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            btnImport = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
            btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            DeleteIsQtyZero = base.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Stock = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            ExchangeRate = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
            AlertDay = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
            CompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
            InvoiceMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("InvoiceMoney");
            NCompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
            NInvoiceMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NInvoiceMoney");
            Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            entryCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            ChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
            NChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            Atypeid1CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            IfInvoice = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IfInvoice");
            warehouseoutday = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("warehouseoutday");
            linkAddr = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkAddr");
            linkMan = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkMan");
            linkTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkTel");
            IsNeedTransport = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IsNeedTransport");
            pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // Three more hotkeys. Their Execute events are wired to doCtrlShiftF2,
            // doChangeRowState and doSelectGoodsNumber further down.
            Galbenia.Windows.Controls.Hotkey ctrlShiftF2Hotkey = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey changeRowStateHotkey = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            Galbenia.Windows.Controls.Hotkey selectGoodsNumberHotkey = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
            // The grid is resolved before its columns. Column lookups use keys that embed the grid
            // name "Grid" between separator characters, followed by the column's generated name.
            Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The first two selector columns get different kinds of handlers. The first gets
            // ShortcutPress, DoubleClick and GetDisplayText; the second only gets Change, to
            // doGridStockChange.
            Galbenia.Windows.Controls.XWSelectorColumn serialColumn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn stockColumn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn cargoColumn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            // These two selector columns are wired to the same doPtypeChange. A change in either
            // column runs one handler, which gets the column change details through
            // ColumnChangeEventArgs.
            Galbenia.Windows.Controls.XWSelectorColumn ptypeColumn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.XWSelectorColumn itemColumn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            // Both date columns send LostFocus to doProduceDateOrValidDateEnter. Their Change
            // events go to separate handlers, doProduceDateInfoChange and doValidDateChange.
            Galbenia.Windows.Controls.DateColumn produceDateColumn = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn validDateColumn = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            // The unit text column has only a DoubleClick handler, selectUnit, and no Change
            // handler.
            Galbenia.Windows.Controls.TextColumn unitColumn = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            // Number columns. Most have a Change handler of their own, and several price and total
            // columns also route GetDisplayText to doNoCostDisplayText. The first number column
            // adds a DoubleClick handler, doQtyDblClick, and the fourth adds InputBasicNumber.
            Galbenia.Windows.Controls.XWNumberColumn mQtyColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn curmSalePriceColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn nSaleTotalColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn qtyColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn nSalePriceColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn unitRateColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn nQtyColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn discountColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn completeQtyColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn nInvoiceMoneyColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn invoiceQtyColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            // The twelfth and fifteenth number columns combine display and change handlers. The
            // fifteenth also sends DoubleClick to doSelectCurmTaxPriceByBuyBills.
            Galbenia.Windows.Controls.XWNumberColumn curmDiscountPriceColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn nTotalColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn taxColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn curmTaxPriceColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            Galbenia.Windows.Controls.XWNumberColumn nTaxMoneyColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            Galbenia.Windows.Controls.XWNumberColumn nTaxTotalColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn17");
            // Number columns 18 to 21 get only GetDisplayText, to the shared doNoCostDisplayText,
            // and no Change handler. The same display handler is attached to ten columns in all,
            // so any change to it affects every one of them.
            Galbenia.Windows.Controls.XWNumberColumn costColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn18");
            Galbenia.Windows.Controls.XWNumberColumn costColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn19");
            Galbenia.Windows.Controls.XWNumberColumn costColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn20");
            Galbenia.Windows.Controls.XWNumberColumn costColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn21");
            // The dynamic column is wired through BeforeNotifyConfig. That event uses the
            // library's NotifyConfigEventHandler delegate instead of EventHandler.
            Galbenia.Windows.Controls.XWDynamicColumn dynamicColumn = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            // The drop-down column reports Change to onSelectChange. The row-delete column raises
            // Click with RowDeleteColumnClickEventArgs, which goes to onRowDelete.
            Galbenia.Windows.Controls.DropDownColumn selectColumn = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
            Galbenia.Windows.Controls.RowDeleteColumn rowDeleteColumn = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            SerialPanel = base.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            SerialPanelRun = base.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            MultAtypeSelect = base.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
            Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            TotalInmoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            Preference = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preference");
            AfterPreference = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference");
            btnAllDiscount = base.GetControl<Galbenia.Windows.Controls.Button>("btnAllDiscount");
            ShowAllDiscount = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ShowAllDiscount");
            UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            SerialPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // A second ReportAction, looked up as a local. It is wired to the serial report
            // handlers, doGetSerialReportMasterData and doInitSerialReportDetailList. acReport
            // uses doGetReportMasterData and doInitReportDetailList.
            Galbenia.Windows.Controls.ReportAction serialReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            SerialPrintNum = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            LoadBuyBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadBuyBill");
            LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            Import = base.GetControl<Galbenia.Windows.Controls.Button>("Import");
            btnQueryBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
            // This is the last lookup. From here on the method only attaches handlers.
            btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // The explicit cast throws InvalidCastException if the form's Action is of another
            // type. Every handler below is an instance method on this one action object, so the
            // form and the action share a single set of handlers.
            BuyBackBillAction action = (BuyBackBillAction)base.Action;
            // Form-level events. Change goes to doFormChange, which is separate from the
            // doDataChange used by many fields and the grid.
            base.Change += new EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
            base.Closing += new EventHandler<CancelEventArgs>(action.doFormClose);
            // Loaded runs once the form is in the visual tree. By then this wiring is in place,
            // because InitializeAction subscribes the handler here.
            base.Loaded += new EventHandler(action.OnLoaded);
            // The first hotkey goes to doGridFocus. The Tax and Discount casts that follow pick
            // the Change event declared on EditBase.
            gridFocusHotkey.Execute += new EventHandler(action.doGridFocus);
            ((Galbenia.Windows.Controls.EditBase)Tax).Change += new EventHandler(action.doChangeBillTax);
            ((Galbenia.Windows.Controls.EditBase)Discount).Change += new EventHandler(action.doChangeBillDiscount);
            // Menu items from the popup, each with its own Click handler. None of the items shares
            // a handler with another.
            ShowBalance.Click += new EventHandler(action.doShowBalance);
            StockQtyInTime.Click += new EventHandler(action.doStockQtyInTime);
            StockPriceInfo.Click += new EventHandler(action.doPmPriceInfo);
            buypriceAnalysis.Click += new EventHandler(action.doBuyPriceAnalysis);
            ImportBill.Click += new EventHandler(action.doImportBill);
            PriceAdjust.Click += new EventHandler(action.doPriceAdjust);
            ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            modifyBill.Click += new EventHandler(action.doModiBill);
            RedWord.Click += new EventHandler(action.doRedWord);
            btnBillLog.Click += new EventHandler(action.dobtnBillLog);
            btnUpFile.Click += new EventHandler(action.DoUpFile);
            btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            btnImport.Click += new EventHandler(action.doImport);
            btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            btnBillCustom.Click += new EventHandler(action.doBillCustom);
            btnSendMessage.Click += new EventHandler(action.doSendMessage);
            // DeleteIsQtyZero goes to DoDeleteIsQtyZero. The header wiring that follows casts each
            // editor to EditBase, SelectorEdit or TextEditBase to pick the event it needs. Btype
            // gets both Change and SelectorSelected, and the Stock selector goes to
            // doBackKtypeChange.
            DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
            ((Galbenia.Windows.Controls.EditBase)BillDate).Change += new EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)BillCode).Change += new EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)Subsite).Change += new EventHandler(action.doStypeChange);
            ((Galbenia.Windows.Controls.EditBase)Btype).Change += new EventHandler(action.doBtypeChange);
            ((Galbenia.Windows.Controls.SelectorEdit)Btype).SelectorSelected += new EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
            ((Galbenia.Windows.Controls.EditBase)Denominated).Change += new EventHandler(action.doBtypeChange);
            ((Galbenia.Windows.Controls.EditBase)Employee).Change += new EventHandler(action.doEtypeChange);
            ((Galbenia.Windows.Controls.EditBase)Department).Change += new EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)this.Stock).Change += new EventHandler(action.doBackKtypeChange);
            ((Galbenia.Windows.Controls.EditBase)Currency).Change += new EventHandler(action.CurrencyChange);
            ((Galbenia.Windows.Controls.EditBase)ExchangeRate).Change += new EventHandler(action.RateChange);
            ((Galbenia.Windows.Controls.EditBase)NCompleteTotal).Change += new EventHandler(action.doNCompleteTotalChange);
            ((Galbenia.Windows.Controls.EditBase)NInvoiceMoney).Change += new EventHandler(action.doNInvoiceMoneyChange);
            ((Galbenia.Windows.Controls.EditBase)Explain).Change += new EventHandler(action.doExpDataChange);
            ((Galbenia.Windows.Controls.TextEditBase)Explain).EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            ((Galbenia.Windows.Controls.EditBase)Comment).Change += new EventHandler(action.doComDataChange);
            ((Galbenia.Windows.Controls.TextEditBase)Comment).EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            ((Galbenia.Windows.Controls.TextEditBase)entryCode).EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            ((Galbenia.Windows.Controls.EditBase)NChargeOffTotal).Change += new EventHandler(action.ChangeChargeOffTotal);
            ((Galbenia.Windows.Controls.EditBase)warehouseoutday).Change += new EventHandler(action.doDataChange);
            // Hotkey Execute events, wired after the header fields and before the grid. The order
            // of subscription does not change behaviour, because each hotkey has a single handler.
            ctrlShiftF2Hotkey.Execute += new EventHandler(action.doCtrlShiftF2);
            changeRowStateHotkey.Execute += new EventHandler(action.doChangeRowState);
            // The grid wiring after this line uses doDataChange for Grid.Change, so edits in the
            // grid and in plain header fields reach the same handler. Selection has two stages:
            // SelectionBeforeChanged goes to doSelectionBeforeChanged, then SelectionChanged goes
            // to doLoadSerial. The serial column routes both ShortcutPress and DoubleClick to
            // doViewOutSerial.
            selectGoodsNumberHotkey.Execute += new EventHandler(action.doSelectGoodsNumber);
            ((Galbenia.Windows.Controls.DataGrid)Grid).NewRecord += new EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            ((Galbenia.Windows.Controls.DataGrid)Grid).CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            ((Galbenia.Windows.Controls.DataGrid)Grid).RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
            ((Galbenia.Windows.Controls.DataGrid)Grid).SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            ((Galbenia.Windows.Controls.DataGrid)Grid).Change += new EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.DataGrid)Grid).SelectionChanged += new EventHandler(action.doLoadSerial);
            ((Galbenia.Windows.Controls.DataGrid)Grid).SummaryChanged += new EventHandler(action.doSummaryChanged);
            ((Galbenia.Windows.Controls.DataGrid)Grid).CellRendering += new EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            ((Galbenia.Windows.Controls.SelectorColumn)serialColumn).ShortcutPress += new EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            ((Galbenia.Windows.Controls.TextColumnBase)serialColumn).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            ((Galbenia.Windows.Controls.SelectorColumn)serialColumn).DoubleClick += new EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            ((Galbenia.Windows.Controls.Column)stockColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            ((Galbenia.Windows.Controls.Column)cargoColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCargoInfoChange);
            ((Galbenia.Windows.Controls.Column)ptypeColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            ((Galbenia.Windows.Controls.Column)ptypeColumn2).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            ((Galbenia.Windows.Controls.Column)itemColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            ((Galbenia.Windows.Controls.Column)produceDateColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateInfoChange);
            ((Galbenia.Windows.Controls.TextColumnBase)produceDateColumn).LostFocus += new EventHandler(action.doProduceDateOrValidDateEnter);
            ((Galbenia.Windows.Controls.Column)validDateColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doValidDateChange);
            ((Galbenia.Windows.Controls.TextColumnBase)validDateColumn).LostFocus += new EventHandler(action.doProduceDateOrValidDateEnter);
            ((Galbenia.Windows.Controls.Column)unitColumn).DoubleClick += new EventHandler(action.selectUnit);
            ((Galbenia.Windows.Controls.Column)mQtyColumn).DoubleClick += new EventHandler(action.doQtyDblClick);
            ((Galbenia.Windows.Controls.Column)mQtyColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            ((Galbenia.Windows.Controls.Column)curmSalePriceColumn).DoubleClick += new EventHandler(action.doSelectPrice);
            ((Galbenia.Windows.Controls.TextColumnBase)curmSalePriceColumn).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)curmSalePriceColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            ((Galbenia.Windows.Controls.TextColumnBase)nSaleTotalColumn).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)nSaleTotalColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
            ((Galbenia.Windows.Controls.Column)qtyColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            ((Galbenia.Windows.Controls.Column)qtyColumn).DoubleClick += new EventHandler(action.InputBasicNumber);
            ((Galbenia.Windows.Controls.TextColumnBase)nSalePriceColumn).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)nSalePriceColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
            ((Galbenia.Windows.Controls.Column)unitRateColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            ((Galbenia.Windows.Controls.Column)nQtyColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            ((Galbenia.Windows.Controls.Column)discountColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
            ((Galbenia.Windows.Controls.Column)completeQtyColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
            ((Galbenia.Windows.Controls.Column)nInvoiceMoneyColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridNInvoiceMoneyChange);
            ((Galbenia.Windows.Controls.Column)invoiceQtyColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doInvoiceQtyChange);
            ((Galbenia.Windows.Controls.TextColumnBase)curmDiscountPriceColumn).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)curmDiscountPriceColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            ((Galbenia.Windows.Controls.TextColumnBase)nTotalColumn).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)nTotalColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
            ((Galbenia.Windows.Controls.Column)taxColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
            ((Galbenia.Windows.Controls.TextColumnBase)curmTaxPriceColumn).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)curmTaxPriceColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            ((Galbenia.Windows.Controls.Column)curmTaxPriceColumn).DoubleClick += new EventHandler(action.doSelectCurmTaxPriceByBuyBills);
            ((Galbenia.Windows.Controls.TextColumnBase)nTaxMoneyColumn).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)nTaxMoneyColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            ((Galbenia.Windows.Controls.TextColumnBase)nTaxTotalColumn).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.Column)nTaxTotalColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
            ((Galbenia.Windows.Controls.TextColumnBase)costColumn1).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.TextColumnBase)costColumn2).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.TextColumnBase)costColumn3).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            ((Galbenia.Windows.Controls.TextColumnBase)costColumn4).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // The dynamic column's config notification is handled by
            // SaleBillAction_BeforeNotifyConfig, which is a method on this BuyBackBillAction. The
            // drop-down column's Change follows.
            dynamicColumn.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            ((Galbenia.Windows.Controls.Column)selectColumn).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.onSelectChange);
            // The row-delete click is the last grid subscription. The button and amount wiring
            // below uses ButtonBase casts for Click and EditBase casts for Change.
            rowDeleteColumn.Click += new EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(action.onRowDelete);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)MultAtypeSelect).Click += new EventHandler(action.doMultAtypeSelect);
            ((Galbenia.Windows.Controls.EditBase)Atype).Change += new EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)TotalInmoney).Change += new EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.EditBase)Preference).Change += new EventHandler(action.doPreferenceChange);
            ((Galbenia.Windows.Controls.EditBase)AfterPreference).Change += new EventHandler(action.doDataChange);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)btnAllDiscount).Click += new EventHandler(action.doAllDiscount);
            ((Galbenia.Windows.Controls.TextEditBase)QueryFilter).EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)QueryPtype).Click += new EventHandler(action.doMultQueryPtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)auditBill).Click += new EventHandler(action.DoChechBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)auditBillProcess).Click += new EventHandler(action.DoChechBillProcess);
            // Both report actions need a master-data handler and a detail-list handler. Each pair
            // is wired to its own action methods, so the bill report and the serial report build
            // their data separately.
            acReport.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            acReport.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            serialReport.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            // The loading, validation, account query, import and bill query buttons are wired
            // after the reports. Import goes to ImportData, and btnQueryAtype goes to
            // doQueryAuditAtype.
            serialReport.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)LoadBuyBill).Click += new EventHandler(action.doOldBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)LoadAuditBill).Click += new EventHandler(action.doLoadAuditBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)LoadDraft).Click += new EventHandler(action.doLoadDraft);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)VaildataDraft).Click += new EventHandler(action.doVaildata);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)VaildataSave).Click += new EventHandler(action.doVaildata);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)btnQueryAtype).Click += new EventHandler(action.doQueryAuditAtype);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)Import).Click += new EventHandler(action.ImportData);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)btnQueryBill).Click += new EventHandler(action.doQueryBill);
        }
    }
}
