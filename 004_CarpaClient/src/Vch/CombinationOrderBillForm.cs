/*
 * Looks up the form's named UI controls, stores them in typed fields or locals, and routes their
 * events to one CombinationOrderBillAction instance. InitializeAction first fetches each control
 * through GetControl by its name. It then casts the form's Action and subscribes that object's
 * handlers to the form, the header editors, the menu items, the buttons, the two grids and their
 * columns, and the report action. The class has no logic of its own: each reaction to an edit,
 * click, row deletion, cell render or report request runs in the action. The form and the action
 * share state only through the internal fields, which stay null until the lookups have run.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Form that exposes its controls as internal fields, so code elsewhere in the assembly, such
    /// as the action whose handlers are attached below, can read and set them directly. The
    /// constructor does nothing, so none of these fields is usable until InitializeAction has
    /// filled it.
    /// </summary>
    public class CombinationOrderBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Label fetched in InitializeAction with no event attached there; it is kept only so other
        /// code can reach it by field.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel VipCardNote;
        /// <summary>
        /// Hidden fields from here through MultAtype carry values that are not shown on screen.
        /// InitializeAction attaches no handler to any of them, so they only matter to code that
        /// reads or writes them through these fields.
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
        internal Galbenia.Windows.Controls.HiddenField IFSaleOrderSalePrice;
        internal Galbenia.Windows.Controls.HiddenField RequestBillNumberID;
        internal Galbenia.Windows.Controls.HiddenField RequestBillID;
        internal Galbenia.Windows.Controls.HiddenField isyapi;
        internal Galbenia.Windows.Controls.HiddenField yapiorderid;
        internal Galbenia.Windows.Controls.HiddenField IfAudit;
        internal Galbenia.Windows.Controls.HiddenField AuaditValue;
        internal Galbenia.Windows.Controls.HiddenField isbtnQueryBill;
        internal Galbenia.Windows.Controls.HiddenField VipCardNo;
        internal Galbenia.Windows.Controls.HiddenField vipcardtypeid;
        internal Galbenia.Windows.Controls.HiddenField VipCardKl;
        internal Galbenia.Windows.Controls.HiddenField MultAtype;
        /// <summary>
        /// Three text labels; like the hidden fields, they are looked up but get no handlers in
        /// this form.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        /// <summary>
        /// Bill-level number editor whose Change event goes to doChangeBillTax.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Tax;
        /// <summary>
        /// Bill-level number editor whose Change event goes to doChangeBillDiscount, separate from
        /// the per-row discount columns in the grids.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Discount;
        /// <summary>
        /// Drop-down looked up without any handler attached here.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit PriceType;
        /// <summary>
        /// Button whose Click runs doVipCardInput, the same handler that __hotkey1 executes, so the
        /// button and the key press lead to the same action.
        /// </summary>
        internal Galbenia.Windows.Controls.Button VipInput;
        /// <summary>
        /// Menu button and its popup menu are fetched but not wired; the clickable entries are the
        /// MenuItem fields that follow.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        /// <summary>
        /// Menu items from here through DeleteIsQtyZero each get exactly one Click handler, and no
        /// two of them share a handler.
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem PricetableBtn;
        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
        internal Galbenia.Windows.Controls.MenuItem StockPriceInfo;
        internal Galbenia.Windows.Controls.MenuItem btypeDetail;
        internal Galbenia.Windows.Controls.MenuItem ptypeDetail;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem StockDistribute;
        internal Galbenia.Windows.Controls.MenuItem PriceAdjust;
        internal Galbenia.Windows.Controls.MenuItem HistoryBj;
        internal Galbenia.Windows.Controls.MenuItem HistoryOrder;
        internal Galbenia.Windows.Controls.MenuItem HisSaleInof;
        internal Galbenia.Windows.Controls.MenuItem VirtualKcXj;
        internal Galbenia.Windows.Controls.MenuItem VkInof;
        internal Galbenia.Windows.Controls.MenuItem PreSettle;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem btnExplain;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal Galbenia.Windows.Controls.MenuItem RefreshVirtualStock;
        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        /// <summary>
        /// Layout panels kept for access from other code; no events are attached to them.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        /// <summary>
        /// Header editors from BillDate through entryCode. Several of them share doDataChange,
        /// while Subsite, Btype, Denominated, Employee, Stock, Currency, ExchangeRate, Explain and
        /// Comment have their own handlers.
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
        internal Galbenia.Windows.Controls.DateEdit ReachDate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Tel;
        /// <summary>
        /// These three text editors get no handler, so edits to them do not fire any action method
        /// from this form.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit GoodsNumber;
        internal Galbenia.Windows.Controls.TextEdit PackWay;
        internal Galbenia.Windows.Controls.TextEdit WayBillcode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        /// <summary>
        /// Read-only labels with no handlers; any text they show has to be set through these
        /// fields.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel ystotal;
        internal Galbenia.Windows.Controls.TextLabel yftotal;
        internal Galbenia.Windows.Controls.TextLabel yustotal;
        internal Galbenia.Windows.Controls.TextLabel yuftotal;
        internal Galbenia.Windows.Controls.TextLabel ysyftotal;
        /// <summary>
        /// Panels looked up only for access; nothing is wired to them.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// Upper grid. Its rows and columns use mostly the same handlers as Grid, but its
        /// row-delete handlers and its third selector column differ, and it has a delete-button
        /// column that Grid lacks.
        /// </summary>
        internal CarpaClient.Controls.FXGrid GridCombination;
        /// <summary>
        /// Lower grid. Unlike GridCombination it also handles RowDeleted and has two date columns
        /// and a sixth selector column.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// Button that runs doMultAtypeSelect, next to the Atype selector whose Change runs
        /// doAtypeChange.
        /// </summary>
        internal Galbenia.Windows.Controls.Button MultAtypeSelect;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        /// <summary>
        /// Of these four number editors only preTotal has a Change handler; the other three are
        /// looked up without events.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit preTotal;
        internal Galbenia.Windows.Controls.NumberEdit syspreTotal;
        internal Galbenia.Windows.Controls.NumberEdit NTotalInmoney;
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        /// <summary>
        /// Query controls: pressing Enter in QueryFilter and clicking QueryPtype both run
        /// doMultQueryPtype, while the drop-down itself gets no handler.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        /// <summary>
        /// These two buttons call separate handlers, doStopDetails and doFreeStopDetails.
        /// </summary>
        internal Galbenia.Windows.Controls.Button stopdetails;
        internal Galbenia.Windows.Controls.Button freestopdetails;
        /// <summary>
        /// Two separate buttons, one running DoChechBill and the other DoChechBillProcess.
        /// </summary>
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        /// <summary>
        /// The print button gets no handler here, but acReport is wired to supply master data and
        /// detail lists when a report asks for them.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        /// <summary>
        /// Buttons wired to doQuoteBillOrder, doLoadOrder, doVaildata and doQueryBill in that
        /// order; btnClose is fetched but gets no handler from this form.
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadQuoteAskBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button btnQueryBill;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// 执行控件静态化初始
        /// </summary>
        protected override void InitializeAction()
        {
            #region 控件静态化
            // Each GetControl call fetches the control whose name matches its string, typed as the
            // generic argument; a name or type that does not match the form's controls breaks
            // these assignments. All lookups run before any subscription, because the
            // subscriptions below read these fields and would fail on a null one.
            this.VipCardNote = GetControl<Galbenia.Windows.Controls.TextLabel>("VipCardNote");
            this.BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.DefaultQty = GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.GridType = GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.DoubleUnit = GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            this.Costing = GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            this.IfMultiCode = GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            this.PrintOrder = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.IFSaleOrderSalePrice = GetControl<Galbenia.Windows.Controls.HiddenField>("IFSaleOrderSalePrice");
            this.RequestBillNumberID = GetControl<Galbenia.Windows.Controls.HiddenField>("RequestBillNumberID");
            this.RequestBillID = GetControl<Galbenia.Windows.Controls.HiddenField>("RequestBillID");
            this.isyapi = GetControl<Galbenia.Windows.Controls.HiddenField>("isyapi");
            this.yapiorderid = GetControl<Galbenia.Windows.Controls.HiddenField>("yapiorderid");
            this.IfAudit = GetControl<Galbenia.Windows.Controls.HiddenField>("IfAudit");
            this.AuaditValue = GetControl<Galbenia.Windows.Controls.HiddenField>("AuaditValue");
            this.isbtnQueryBill = GetControl<Galbenia.Windows.Controls.HiddenField>("isbtnQueryBill");
            this.VipCardNo = GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardNo");
            this.vipcardtypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("vipcardtypeid");
            this.VipCardKl = GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardKl");
            this.MultAtype = GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            this.Checke = GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.Tax = GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
            this.Discount = GetControl<Galbenia.Windows.Controls.NumberEdit>("Discount");
            this.PriceType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
            this.VipInput = GetControl<Galbenia.Windows.Controls.Button>("VipInput");
            this.BillAssistant = GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.PricetableBtn = GetControl<Galbenia.Windows.Controls.MenuItem>("PricetableBtn");
            this.StockQtyInTime = GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            this.StockPriceInfo = GetControl<Galbenia.Windows.Controls.MenuItem>("StockPriceInfo");
            this.btypeDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("btypeDetail");
            this.ptypeDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ptypeDetail");
            this.ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.StockDistribute = GetControl<Galbenia.Windows.Controls.MenuItem>("StockDistribute");
            this.PriceAdjust = GetControl<Galbenia.Windows.Controls.MenuItem>("PriceAdjust");
            this.HistoryBj = GetControl<Galbenia.Windows.Controls.MenuItem>("HistoryBj");
            this.HistoryOrder = GetControl<Galbenia.Windows.Controls.MenuItem>("HistoryOrder");
            this.HisSaleInof = GetControl<Galbenia.Windows.Controls.MenuItem>("HisSaleInof");
            this.VirtualKcXj = GetControl<Galbenia.Windows.Controls.MenuItem>("VirtualKcXj");
            this.VkInof = GetControl<Galbenia.Windows.Controls.MenuItem>("VkInof");
            this.PreSettle = GetControl<Galbenia.Windows.Controls.MenuItem>("PreSettle");
            this.btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnExplain = GetControl<Galbenia.Windows.Controls.MenuItem>("btnExplain");
            this.btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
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
            this.ReachDate = GetControl<Galbenia.Windows.Controls.DateEdit>("ReachDate");
            this.Tel = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Tel");
            this.GoodsNumber = GetControl<Galbenia.Windows.Controls.TextEdit>("GoodsNumber");
            this.PackWay = GetControl<Galbenia.Windows.Controls.TextEdit>("PackWay");
            this.WayBillcode = GetControl<Galbenia.Windows.Controls.TextEdit>("WayBillcode");
            this.Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.entryCode = GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.ystotal = GetControl<Galbenia.Windows.Controls.TextLabel>("ystotal");
            this.yftotal = GetControl<Galbenia.Windows.Controls.TextLabel>("yftotal");
            this.yustotal = GetControl<Galbenia.Windows.Controls.TextLabel>("yustotal");
            this.yuftotal = GetControl<Galbenia.Windows.Controls.TextLabel>("yuftotal");
            this.ysyftotal = GetControl<Galbenia.Windows.Controls.TextLabel>("ysyftotal");
            this.pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // Hotkeys are kept as locals rather than fields: they are needed only to attach
            // handlers below, so nothing can reach them through the form later.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            // The upper grid is stored in a field, but its columns below are kept as locals used
            // only for wiring handlers.
            this.GridCombination = GetControl<CarpaClient.Controls.FXGrid>("GridCombination");
            // Each column lookup name joins the grid's name with the column's own name, so
            // xWSelectorColumn1 of GridCombination and xWSelectorColumn1 of Grid are distinct
            // objects with their own handlers.
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridCombination卍xWSelectorColumn1 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridCombination卍xWSelectorColumn2 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridCombination卍xWSelectorColumn3 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridCombination卍xWSelectorColumn4 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn __卍GridCombination卍xWSelectorColumn5 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn5");
            // The upper grid's number columns run from 1 to 21, with a text column between 6 and 7
            // and a drop-down, a second text column and a dynamic column between 20 and 21.
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn1 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn2 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn3 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn4 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn5 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn6 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn6");
            Galbenia.Windows.Controls.TextColumn __卍GridCombination卍textColumn1 = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridCombination卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn7 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn8 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn9 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn10 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn11 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn12 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn13 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn14 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn15 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn15");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn16 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn16");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn17 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn17");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn18 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn18");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn19 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn19");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn20 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn20");
            Galbenia.Windows.Controls.DropDownColumn __卍GridCombination卍dropDownColumn1 = GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍GridCombination卍dropDownColumn1");
            Galbenia.Windows.Controls.TextColumn __卍GridCombination卍textColumn2 = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridCombination卍textColumn2");
            Galbenia.Windows.Controls.XWDynamicColumn __卍GridCombination卍xWDynamicColumn1 = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍GridCombination卍xWDynamicColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn21 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn21");
            // Only GridCombination looks up a row-delete column; Grid has none, so its rows can be
            // removed only through its deletion events.
            Galbenia.Windows.Controls.RowDeleteColumn __卍GridCombination卍rowDeleteColumn1 = GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍GridCombination卍rowDeleteColumn1");
            // The lower grid is stored in a field; its column locals use the same numbering as the
            // upper grid's, but with one extra selector column and two date columns.
            this.Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn5 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn6 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            // These two date columns exist only on Grid and feed doProduceDateInfoChange and
            // doValidDateChange below.
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn7 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn8 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn9 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn10 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn11 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn12 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn13 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn14 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn15 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn16 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn16");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn17 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn17");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn18 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn18");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn19 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn19");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn20 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn20");
            Galbenia.Windows.Controls.DropDownColumn __卍Grid卍dropDownColumn1 = GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn2 = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn2");
            Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn21 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn21");
            // Controls from here through btnClose are stored in fields; MultAtypeSelect is wired
            // further down, outside the region comments around the tables.
            this.MultAtypeSelect = GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
            this.Atype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.preTotal = GetControl<Galbenia.Windows.Controls.NumberEdit>("preTotal");
            this.syspreTotal = GetControl<Galbenia.Windows.Controls.NumberEdit>("syspreTotal");
            this.NTotalInmoney = GetControl<Galbenia.Windows.Controls.NumberEdit>("NTotalInmoney");
            this.TotalInmoney = GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            this.UserCodeOrFullName = GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.stopdetails = GetControl<Galbenia.Windows.Controls.Button>("stopdetails");
            this.freestopdetails = GetControl<Galbenia.Windows.Controls.Button>("freestopdetails");
            this.auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.LoadQuoteAskBill = GetControl<Galbenia.Windows.Controls.Button>("LoadQuoteAskBill");
            this.LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.btnQueryBill = GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
            this.btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // The cast requires the form's Action to be a CombinationOrderBillAction; any other
            // type makes the cast throw, and a null Action leaves action null, so building the
            // first delegate from it fails. Every handler below is bound to this one instance, so
            // all controls share its state.
            CombinationOrderBillAction action = ((CombinationOrderBillAction)this.Action);
            // Form-level Change goes to doFormChange. This is separate from doDataChange, which
            // the individual editors and grids call.
            this.Change += new EventHandler(action.doFormChange);
            // Closing carries CancelEventArgs, so doFormClose can set Cancel to keep the form
            // open.
            this.Closing += new EventHandler<CancelEventArgs>(action.doFormClose);
            // Loaded fires after this wiring is done, so doLoaded can rely on every field set
            // above.
            this.Loaded += new EventHandler(action.doLoaded);
            // Changing the bill-level tax or discount editors triggers their own handlers, not
            // doDataChange.
            this.Tax.Change += new EventHandler(action.doChangeBillTax);
            this.Discount.Change += new EventHandler(action.doChangeBillDiscount);
            // Registered on the button here and again on __hotkey1 further down, so doVipCardInput
            // must work whether the sender is the button or the hotkey.
            this.VipInput.Click += new EventHandler(action.doVipCardInput);
            // Menu entries, one handler each; the method names differ from the item names in
            // places, for example PricetableBtn goes to ShowPriceRule and StockPriceInfo to
            // doPmPriceInfo.
            this.PricetableBtn.Click += new EventHandler(action.ShowPriceRule);
            this.StockQtyInTime.Click += new EventHandler(action.doStockQtyInTime);
            this.StockPriceInfo.Click += new EventHandler(action.doPmPriceInfo);
            this.btypeDetail.Click += new EventHandler(action.DoBtypeDetailClick);
            this.ptypeDetail.Click += new EventHandler(action.DoPtypeDetailClick);
            this.ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            this.StockDistribute.Click += new EventHandler(action.doStockDistribute);
            this.PriceAdjust.Click += new EventHandler(action.doPriceAdjust);
            this.HistoryBj.Click += new EventHandler(action.doHistoryBj);
            this.HistoryOrder.Click += new EventHandler(action.doHistoryOrder);
            this.HisSaleInof.Click += new EventHandler(action.doShowHisSaleInfo);
            this.VirtualKcXj.Click += new EventHandler(action.doHistoryKcXj);
            this.VkInof.Click += new EventHandler(action.doShowVkInfo);
            this.PreSettle.Click += new EventHandler(action.doPreSettle);
            // Bill operations from the same popup menu: file upload, bill modification and
            // RedWord, each bound to its own handler.
            this.btnUpFile.Click += new EventHandler(action.DoUpFile);
            this.modifyBill.Click += new EventHandler(action.doModiBill);
            this.RedWord.Click += new EventHandler(action.doRedWord);
            this.btnExplain.Click += new EventHandler(action.doBtnExplain);
            // Print-record and print-count entries go to their own handlers and are not tied to
            // btnPrint, which has no handler here.
            this.btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(action.doSendMessage);
            // The handler shares the menu item's name RefreshVirtualStock; it is a method on the
            // action, not a reference to this field.
            this.RefreshVirtualStock.Click += new EventHandler(action.RefreshVirtualStock);
            this.DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
            // Date, code, department, reach date and Tel changes all run the shared doDataChange,
            // so any rule added there applies to all of these editors and to both grids' Change
            // events.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.BillCode.Change += new EventHandler(action.doDataChange);
            // Subsite changes go to doStypeChange rather than doDataChange.
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            // Btype has two events: Change for any value change and SelectorSelected, which
            // carries SelectorSelectedEventArgs about the choice made in the selector.
            this.Btype.Change += new EventHandler(action.doBtypeChange);
            this.Btype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
            // Denominated reuses doBtypeChange, so that handler runs for both selectors and may
            // need to tell them apart through its sender.
            this.Denominated.Change += new EventHandler(action.doBtypeChange);
            // Employee and Stock changes go to their own handlers, doEtypeChange and
            // doKtypeChange.
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.Department.Change += new EventHandler(action.doDataChange);
            this.Stock.Change += new EventHandler(action.doKtypeChange);
            // Currency and exchange rate changes have separate handlers, CurrencyChange and
            // RateChange.
            this.Currency.Change += new EventHandler(action.CurrencyChange);
            this.ExchangeRate.Change += new EventHandler(action.RateChange);
            this.ReachDate.Change += new EventHandler(action.doDataChange);
            // Tel handles Enter through doCarriageUnitEnterPress and value changes through
            // doDataChange, so pressing Enter and editing the value run different code.
            this.Tel.EnterPress += new EventHandler<EnterPressEventArgs>(action.doCarriageUnitEnterPress);
            this.Tel.Change += new EventHandler(action.doDataChange);
            // Explain and Comment each pair a change handler with an Enter handler:
            // doExpDataChange and doExpEnterPress, doComDataChange and doComEnterPress.
            this.Explain.Change += new EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            // entryCode reacts only to Enter, through DoEntryCodeEnter; typing without Enter does
            // not reach the action.
            this.entryCode.EnterPress += new EventHandler<EnterPressEventArgs>(action.DoEntryCodeEnter);
            // This hotkey reuses the VipInput button's handler.
            __hotkey1.Execute += new EventHandler(action.doVipCardInput);
            // The second hotkey runs doChangeRowState, which is not reachable from any button or
            // menu item in this form.
            __hotkey2.Execute += new EventHandler(action.doChangeRowState);
            //-主表组合母件开始-//
            this.GridCombination.SelectedRowDeleting += new EventHandler<CancelEventArgs>(action.doGridCombinationRowDeleted);
            // GridCombination's SelectedRowDeleting goes to doGridCombinationRowDeleted, whereas
            // Grid uses Grid_SelectedRowDeleting; both receive CancelEventArgs, so either handler
            // can cancel the deletion. Both grids share the handlers from NewRecord through
            // RowDeleting.
            this.GridCombination.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            // Cell rendering, edit start, row double click and selection changes reuse one handler
            // per event for both grids, so these handlers must work out from the sender which grid
            // raised the event.
            this.GridCombination.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRenderingOrder);
            this.GridCombination.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.GridCombination.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
            this.GridCombination.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            this.GridCombination.Change += new EventHandler(action.doDataChange);
            // RowDeleting with DataGridRowDeletingEventArgs is separate from SelectedRowDeleting;
            // both grids route it to DoRowDeleting.
            this.GridCombination.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(action.DoRowDeleting);
            // The first two selector columns behave the same in both grids: doGridStockChange and
            // doCargoInfoChange.
            __卍GridCombination卍xWSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doGridStockChange);
            __卍GridCombination卍xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doCargoInfoChange);
            // Here columns 3 and 4 both run doPtypeChange. In Grid the third selector column runs
            // doCombinationPtypeChange instead, and columns 4 and 5 run doPtypeChange.
            __卍GridCombination卍xWSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            __卍GridCombination卍xWSelectorColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            // Selector column 5 here matches Grid's selector column 6; both run doItemChange.
            __卍GridCombination卍xWSelectorColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.doItemChange);
            // Number columns 1 to 4 use the same handlers in both grids: doPriceChange,
            // doTotalChange, doDiscountPriceChange and doDiscountTotalChange.
            __卍GridCombination卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doPriceChange);
            __卍GridCombination卍xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doTotalChange);
            __卍GridCombination卍xWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountPriceChange);
            __卍GridCombination卍xWNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountTotalChange);
            // Columns 5 and 6 here run doCurmTaxPriceChange and doNTaxTotalChange, the same
            // handlers as columns 18 and 20. Grid's columns 5 and 6 instead run doTaxPriceChange
            // and doTaxTotalChange.
            __卍GridCombination卍xWNumberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            __卍GridCombination卍xWNumberColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxTotalChange);
            // Double clicking the text column opens selectUnit; this column has no Change handler.
            __卍GridCombination卍textColumn1.DoubleClick += new EventHandler(action.selectUnit);
            // Column 7 here has only a Change handler; Grid's column 7 also reacts to double click
            // through doQtyDblClick.
            __卍GridCombination卍xWNumberColumn7.Change += new EventHandler<ColumnChangeEventArgs>(action.doMQtyChange);
            // Column 8 has a DoubleClick handler, doSelectPrice, and a Change handler,
            // doCurmSalePriceChange, so choosing a price and typing one run different code.
            __卍GridCombination卍xWNumberColumn8.DoubleClick += new EventHandler(action.doSelectPrice);
            __卍GridCombination卍xWNumberColumn8.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            __卍GridCombination卍xWNumberColumn9.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSaleTotalChange);
            // Column 10 runs doQtyChange when edited and InputBasicNumber when double clicked.
            __卍GridCombination卍xWNumberColumn10.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            __卍GridCombination卍xWNumberColumn10.DoubleClick += new EventHandler(action.InputBasicNumber);
            // Columns 11 through 17 each have one Change handler and match Grid's columns of the
            // same numbers.
            __卍GridCombination卍xWNumberColumn11.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSalePriceChange);
            __卍GridCombination卍xWNumberColumn12.Change += new EventHandler<ColumnChangeEventArgs>(action.doUnitRateChange);
            __卍GridCombination卍xWNumberColumn13.Change += new EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
            __卍GridCombination卍xWNumberColumn14.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountChange);
            __卍GridCombination卍xWNumberColumn15.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            __卍GridCombination卍xWNumberColumn16.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTotalChange);
            __卍GridCombination卍xWNumberColumn17.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxChange);
            // Column 18 shares doCurmTaxPriceChange with column 5 and adds a double click handler,
            // doSelectCurmTaxPrice.
            __卍GridCombination卍xWNumberColumn18.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            __卍GridCombination卍xWNumberColumn18.DoubleClick += new EventHandler(action.doSelectCurmTaxPrice);
            __卍GridCombination卍xWNumberColumn19.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            // Column 20 shares doNTaxTotalChange with column 6, so editing either one runs the
            // same handler.
            __卍GridCombination卍xWNumberColumn20.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxTotalChange);
            // The drop-down column's Change goes to onSelectChange and the second text column's
            // Change goes to CommentChange, as in Grid.
            __卍GridCombination卍dropDownColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.onSelectChange);
            __卍GridCombination卍textColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.CommentChange);

            // The dynamic column raises BeforeNotifyConfig through a NotifyConfigEventHandler
            // delegate, and SaleBillAction_BeforeNotifyConfig handles it for both grids.
            __卍GridCombination卍xWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // Column 21 has no Change handler. Its displayed text comes from doNoReferPriceText
            // through GetDisplayText, so the shown text can differ from the stored value.
            __卍GridCombination卍xWNumberColumn21.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoReferPriceText);
            // Clicking this row-delete column runs GridCombinationRowClickDeleted, a path separate
            // from the grid's own deleting events above.
            __卍GridCombination卍rowDeleteColumn1.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.GridCombinationRowClickDeleted);
            //-主表组合母件结束-//

            //-主表子件表格开始-//
            this.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(action.Grid_SelectedRowDeleting);
            // Grid uses the same shared handlers as GridCombination for NewRecord through Change.
            // Its SelectedRowDeleting goes to Grid_SelectedRowDeleting instead.
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRenderingOrder);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            this.Grid.Change += new EventHandler(action.doDataChange);
            // Only Grid subscribes to RowDeleted, so doRowDeleted runs after a row is removed from
            // Grid but never for GridCombination.
            this.Grid.RowDeleted += new EventHandler(action.doRowDeleted);
            this.Grid.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(action.DoRowDeleting);
            // Grid's six selector columns: stock and cargo info as in the upper grid, then
            // doCombinationPtypeChange on column 3, which only this grid uses.
            __卍Grid卍xWSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doGridStockChange);
            __卍Grid卍xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doCargoInfoChange);
            __卍Grid卍xWSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doCombinationPtypeChange);
            // Columns 4 and 5 both run doPtypeChange, and column 6 runs doItemChange.
            __卍Grid卍xWSelectorColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            __卍Grid卍xWSelectorColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
            __卍Grid卍xWSelectorColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.doItemChange);
            // Date column changes go to doProduceDateInfoChange and doValidDateChange;
            // GridCombination has no date columns.
            __卍Grid卍dateColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doProduceDateInfoChange);
            __卍Grid卍dateColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doValidDateChange);
            // Number columns 1 to 4 match GridCombination's handlers.
            __卍Grid卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doPriceChange);
            __卍Grid卍xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doTotalChange);
            __卍Grid卍xWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountPriceChange);
            __卍Grid卍xWNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountTotalChange);
            // Unlike the upper grid, columns 5 and 6 here run doTaxPriceChange and
            // doTaxTotalChange rather than the handlers used for columns 18 and 20.
            __卍Grid卍xWNumberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxPriceChange);
            __卍Grid卍xWNumberColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxTotalChange);

            // From the unit column onward the wiring matches GridCombination's, except for column
            // 7's extra double click.
            __卍Grid卍textColumn1.DoubleClick += new EventHandler(action.selectUnit);
            // Column 7 in this grid runs doQtyDblClick on double click and doMQtyChange on edit.
            __卍Grid卍xWNumberColumn7.DoubleClick += new EventHandler(action.doQtyDblClick);
            __卍Grid卍xWNumberColumn7.Change += new EventHandler<ColumnChangeEventArgs>(action.doMQtyChange);
            // Column 8: doSelectPrice on double click and doCurmSalePriceChange on edit, as in the
            // upper grid.
            __卍Grid卍xWNumberColumn8.DoubleClick += new EventHandler(action.doSelectPrice);
            __卍Grid卍xWNumberColumn8.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            __卍Grid卍xWNumberColumn9.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSaleTotalChange);
            // Column 10: doQtyChange on edit and InputBasicNumber on double click.
            __卍Grid卍xWNumberColumn10.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            __卍Grid卍xWNumberColumn10.DoubleClick += new EventHandler(action.InputBasicNumber);
            // Columns 11 to 17 each have a single Change handler, the same ones used in
            // GridCombination.
            __卍Grid卍xWNumberColumn11.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSalePriceChange);
            __卍Grid卍xWNumberColumn12.Change += new EventHandler<ColumnChangeEventArgs>(action.doUnitRateChange);
            __卍Grid卍xWNumberColumn13.Change += new EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
            __卍Grid卍xWNumberColumn14.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountChange);
            __卍Grid卍xWNumberColumn15.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            __卍Grid卍xWNumberColumn16.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTotalChange);
            __卍Grid卍xWNumberColumn17.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxChange);
            // Column 18: doCurmTaxPriceChange on edit and doSelectCurmTaxPrice on double click.
            __卍Grid卍xWNumberColumn18.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            __卍Grid卍xWNumberColumn18.DoubleClick += new EventHandler(action.doSelectCurmTaxPrice);
            // Columns 19 and 20 run doNTaxMoneyChange and doNTaxTotalChange.
            __卍Grid卍xWNumberColumn19.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            __卍Grid卍xWNumberColumn20.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxTotalChange);
            // The drop-down and second text columns share onSelectChange and CommentChange with
            // the upper grid.
            __卍Grid卍dropDownColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.onSelectChange);
            __卍Grid卍textColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.CommentChange);

            // Grid's dynamic column and column 21 use the same config and display-text handlers as
            // GridCombination's, and there is no row-delete column to wire.
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            __卍Grid卍xWNumberColumn21.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoReferPriceText);
            //-主表子件表格结束-//

            this.MultAtypeSelect.Click += new EventHandler(action.doMultAtypeSelect);
            //-从表开始-//    
            this.Atype.Change += new EventHandler(action.doAtypeChange);
            // Only preTotal among the four number editors at the bottom has a Change handler,
            // DoPerTotalChange.
            this.preTotal.Change += new EventHandler(action.DoPerTotalChange);
            // The Enter key in QueryFilter and the QueryPtype click share doMultQueryPtype, so
            // that handler accepts either event's arguments and both ways start the same query.
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
            // Two buttons with separate handlers, doStopDetails and doFreeStopDetails.
            this.stopdetails.Click += new EventHandler(action.doStopDetails);
            this.freestopdetails.Click += new EventHandler(action.doFreeStopDetails);
            //-从表结束-//
            this.auditBill.Click += new EventHandler(action.DoChechBill);
            // The process button has its own handler, distinct from auditBill's DoChechBill.
            this.auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
            // When the report asks for master data, doGetReportMasterData supplies it through
            // ReportGetMasterDataEventArgs.
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // When the report sets up its detail lists, doInitReportDetailList handles it through
            // ReportInitDetailListEventArgs.
            this.acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            // Load buttons, last in the wiring: doQuoteBillOrder, doLoadOrder, doVaildata, and
            // doQueryBill for btnQueryBill.
            this.LoadQuoteAskBill.Click += new EventHandler(action.doQuoteBillOrder);
            this.LoadDraft.Click += new EventHandler(action.doLoadOrder);
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
            this.btnQueryBill.Click += new EventHandler(action.doQueryBill);
            #endregion
        }

        /// <summary>
        /// The constructor does nothing, so the control fields and event wiring exist only after
        /// InitializeAction has run.
        /// </summary>
        public CombinationOrderBillForm()
        {
        }
    }
}
