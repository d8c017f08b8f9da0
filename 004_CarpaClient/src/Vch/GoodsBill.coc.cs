/*
 * Binds a goods-bill entry form's layout controls to fields and routes their events to a separate
 * action object. InitializeAction first looks up every named control with GetControl<T> and stores
 * it in a field or, for grid columns, a local. It then casts the form's Action to GoodsBillAction
 * and attaches that object's methods to events of the form, the header editors, the two item grids
 * and their columns, the toolbar and footer buttons, and the report object. The form class itself
 * holds no logic beyond these references and subscriptions, so behavior changes belong in the
 * action's handlers. The lookups must run before the subscriptions, because every subscription
 * dereferences a field or local that a lookup has just set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Controls;
using Carpa.Silverlight;
using System.ComponentModel;



using System.Windows.Browser;
using System.Windows.Threading;

namespace CarpaClient.vch
{
    /// <summary>
    /// Form whose internal fields mirror named controls of its layout; the constructor leaves them
    /// all null, so anything that touches them must run after InitializeAction has assigned them.
    /// </summary>
    public class GoodsBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Non-visual helpers for barcode printing, sound playback and POS printing; they are
        /// looked up by name, but InitializeAction attaches no handler to any of them.
        /// </summary>
        internal Galbenia.Windows.Controls.BarcodePrint BarcodePrintControl;
        internal Galbenia.Windows.Controls.MediaPlayer ErrorSound;
        internal Galbenia.Windows.Controls.PosPrint PosPrintControl;
        /// <summary>
        /// Title panel and labels; like every panel and label here they are looked up only, with no
        /// events wired to them.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel hpBillTitle;
        internal Galbenia.Windows.Controls.Label BillTitle;
        internal Galbenia.Windows.Controls.Label labBillState;
        /// <summary>
        /// Hidden fields hold values with no visible editor; VchCode, IsNewNumber and OrderList get
        /// no Change handler of their own in InitializeAction, unlike the text editors that report
        /// through OnDataChange.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField VchCode;
        internal Galbenia.Windows.Controls.HiddenField IsNewNumber;
        internal Galbenia.Windows.Controls.HiddenField OrderList;
        /// <summary>
        /// Radio list whose Change is the only event routed to DoChangeDisplayMode.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList ddeDisplayMode;
        /// <summary>
        /// Toolbar buttons; the first four each get their own Click handler, while the previous and
        /// next buttons below share one.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnCheckStockQty;
        internal Galbenia.Windows.Controls.Button btnRefreshPrice;
        internal Galbenia.Windows.Controls.Button btnPrintBarCode;
        internal Galbenia.Windows.Controls.Button btnShowBaseInfo;
        /// <summary>
        /// btnPreBill and btnNexBill are both wired to OnLoadBillFromBtn, so that handler has to
        /// tell previous from next through its arguments rather than through which subscription
        /// fired.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnPreBill;
        internal Galbenia.Windows.Controls.Button btnNexBill;
        internal Galbenia.Windows.Controls.VPanel vpHead;
        internal Galbenia.Windows.Controls.VPanel vpHead1;
        internal Galbenia.Windows.Controls.HPanel hpHead1;
        /// <summary>
        /// BillDate gets no Change handler in InitializeAction, so date edits are not routed
        /// through OnDataChange.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        /// <summary>
        /// Only the editor's button click is wired, to OnGetVchNumber; typing in the number itself
        /// triggers no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.ButtonEdit Number;
        /// <summary>
        /// BCtype2, BCtype and BCtype3 all report changes to the same OnBCtypeChange method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit BCtype2;
        internal Galbenia.Windows.Controls.XWSelectorEdit BCtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit BCtype3;
        /// <summary>
        /// Etype and PHID each have a dedicated Change handler, OnEtypeChange and OnPHChange.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Etype;
        internal Galbenia.Windows.Controls.DropDownEdit PHID;
        internal Galbenia.Windows.Controls.VPanel vpHead2;
        internal Galbenia.Windows.Controls.HPanel hpHead2;
        /// <summary>
        /// Dtype gets no handler here, while Btype changes go to OnBtypeChange.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Dtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        /// <summary>
        /// Ktype2 and Ktype share OnKtypeChange, so that handler sees changes from either selector.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Ktype2;
        internal Galbenia.Windows.Controls.XWSelectorEdit Ktype;
        /// <summary>
        /// LimitTime is looked up but has no Change handler attached in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit LimitTime;
        /// <summary>
        /// BarterType shares OnOpTypeChange with BarterType2, the matching drop-down above Grid2.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit BarterType;
        internal Galbenia.Windows.Controls.VPanel vpHead3;
        internal Galbenia.Windows.Controls.HPanel hpHead3;
        /// <summary>
        /// InputNo1 has no handler; the following editors, together with ems and emsaddtel, all
        /// route their Change to OnDataChange.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit InputNo1;
        internal Galbenia.Windows.Controls.TextEdit Summary;
        internal Galbenia.Windows.Controls.TextEdit Comment;
        internal Galbenia.Windows.Controls.NumberEdit txtSubscription;
        internal Galbenia.Windows.Controls.HPanel hpHead4;
        internal Galbenia.Windows.Controls.TextEdit ems;
        internal Galbenia.Windows.Controls.TextEdit emsaddtel;
        /// <summary>
        /// Page control and tab pages are looked up only; no page-switch event is wired here.
        /// </summary>
        internal Galbenia.Windows.Controls.PageControl pgBody;
        internal Galbenia.Windows.Controls.TabPage tabpage1;
        internal Galbenia.Windows.Controls.VPanel vpGrid;
        internal Galbenia.Windows.Controls.HPanel hpEntryCode;
        /// <summary>
        /// Entry row for Grid: CbUnique clicks go to OnCbUnique and Enter in EntryCode goes to
        /// OnEntryCode, while the quantity editors, DDLCodeQty and hfcode have no handlers in this
        /// method.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox CbUnique;
        internal Galbenia.Windows.Controls.NumberEdit EntryCodeQty;
        internal Galbenia.Windows.Controls.DropDownEdit DDLCodeQty;
        internal Galbenia.Windows.Controls.TextEdit EntryCode;
        internal Galbenia.Windows.Controls.NumberEdit EntryCodeQty1;
        internal Galbenia.Windows.Controls.HiddenField hfcode;
        /// <summary>
        /// Primary item grid; its own events and those of its columns are all wired to the action
        /// in InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.DressGrid Grid;
        internal Galbenia.Windows.Controls.TabPage tabpage2;
        /// <summary>
        /// GridEx is looked up but gets no event handlers here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid GridEx;
        internal Galbenia.Windows.Controls.VPanel vpGrid2;
        /// <summary>
        /// Entry row for Grid2: only EntryCode2's Enter and BarterType2's Change are wired;
        /// EntryCodeQty2 has no handler.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel hpEntryCode2;
        internal Galbenia.Windows.Controls.NumberEdit EntryCodeQty2;
        internal Galbenia.Windows.Controls.TextEdit EntryCode2;
        internal Galbenia.Windows.Controls.DropDownEdit BarterType2;
        /// <summary>
        /// Second item grid, wired to the same handler methods as Grid except that it has no
        /// SelectedRowDeleting handler.
        /// </summary>
        internal CarpaClient.Controls.DressGrid Grid2;
        /// <summary>
        /// Member card fields are looked up only; the card is entered through btnInputVip, whose
        /// Click goes to OnInputVip.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel hpVip;
        internal Galbenia.Windows.Controls.TextEdit VipCardNo;
        internal Galbenia.Windows.Controls.TextEdit VipHolderName;
        internal Galbenia.Windows.Controls.NumberEdit VipIntegral;
        internal Galbenia.Windows.Controls.NumberEdit VipBalance;
        internal Galbenia.Windows.Controls.HiddenField VipCardId;
        internal Galbenia.Windows.Controls.HiddenField VipDiscount;
        internal Galbenia.Windows.Controls.HPanel hpMenu0;
        /// <summary>
        /// Footer totals: YSYFTotal, BYSYFTotal and LJYSYFTotal are labels, and none of these or
        /// ReciveTotal get a handler.
        /// </summary>
        internal Galbenia.Windows.Controls.Label YSYFTotal;
        internal Galbenia.Windows.Controls.Label BYSYFTotal;
        internal Galbenia.Windows.Controls.Label LJYSYFTotal;
        internal Galbenia.Windows.Controls.NumberEdit ReciveTotal;
        internal Galbenia.Windows.Controls.HPanel hpMenu1;
        /// <summary>
        /// Of the payment editors from ReciveTotal through ReturnTotal_Value, only Preferential
        /// gets a Change handler, OnPreferentialChange; Cash, Bank and the other amounts raise
        /// nothing to the action.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Preferential;
        internal Galbenia.Windows.Controls.XWSelectorEdit Cash;
        internal Galbenia.Windows.Controls.NumberEdit CashTotal;
        internal Galbenia.Windows.Controls.XWSelectorEdit Bank;
        internal Galbenia.Windows.Controls.NumberEdit BankTotal;
        internal Galbenia.Windows.Controls.NumberEdit Ticket;
        internal Galbenia.Windows.Controls.NumberEdit YUTotal;
        /// <summary>
        /// Stored-value card panel; btnStoreMoneyCard and btnShowMoneyCardPayList get no Click
        /// handler in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel StoreMoneyCard;
        internal Galbenia.Windows.Controls.Button btnStoreMoneyCard;
        internal Galbenia.Windows.Controls.NumberEdit StoreMoneyCard_Value;
        internal Galbenia.Windows.Controls.Button btnShowMoneyCardPayList;
        /// <summary>
        /// Return-total panel, its label and value; all three are looked up with no events wired.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel ReturnTotal;
        internal Galbenia.Windows.Controls.Label ReturnTotal_Label;
        internal Galbenia.Windows.Controls.NumberEdit ReturnTotal_Value;
        internal Galbenia.Windows.Controls.HPanel hpMenu3;
        internal Galbenia.Windows.Controls.HPanel hpMenu2;
        internal Galbenia.Windows.Controls.HPanel hpMenu20;
        internal Galbenia.Windows.Controls.HPanel hpMenu21;
        /// <summary>
        /// btnSaveDraft and btnSaveStore both call OnBillSave, so the save handler must distinguish
        /// the two buttons through its arguments.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnSaveDraft;
        internal Galbenia.Windows.Controls.HPanel hpMenu22;
        internal Galbenia.Windows.Controls.Button btnSaveStore;
        internal Galbenia.Windows.Controls.HPanel hpMenu23;
        /// <summary>
        /// Load and import buttons each get their own Click handler: OnLoadBill, OnLoadOrder,
        /// OnLoadSourceBill, OnInputVip and OnImport.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnLoadBill;
        internal Galbenia.Windows.Controls.Button btnLoadOrder;
        internal Galbenia.Windows.Controls.Button btnLoadSourceBill;
        internal Galbenia.Windows.Controls.Button btnInputVip;
        internal Galbenia.Windows.Controls.Button btnImport;
        /// <summary>
        /// btnOpenCashBox is looked up but no Click handler is attached to it in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnOpenCashBox;
        internal Galbenia.Windows.Controls.HPanel hpMenu29;
        /// <summary>
        /// Account-subject and send-message buttons route their clicks to OnAccountSubject and
        /// OnSendMessage.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnAccountSubject;
        internal Galbenia.Windows.Controls.HPanel hpMenu30;
        internal Galbenia.Windows.Controls.Button btnSendMessage;
        /// <summary>
        /// btnPrint's Click goes to OnPrintClick; btnPrintHidden, an XWPrintButton, has no handler
        /// wired here.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnPrint;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrintHidden;
        /// <summary>
        /// Report object whose data requests, GetMasterData and InitDetailList, are answered by the
        /// action's doGetReportMasterData and DoInitDetailList.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction PrintObject;
        /// <summary>
        /// btnClose has no Click handler here; closing is observed through the form's Closing
        /// event, which goes to OnFormClose.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// Override of the base form's hook that fills every control field and attaches all
        /// handlers; the attribute makes a debugger step over it when only user code is debugged.
        /// Each += adds a subscription, so running it a second time would attach every handler
        /// again and each event would reach its handler twice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {


            // Each control is fetched by its layout name with the type its field is declared as;
            // renaming a control in the layout or changing its type has to be matched both here
            // and in the field declaration.
            this.BarcodePrintControl = this.GetControl<Galbenia.Windows.Controls.BarcodePrint>("BarcodePrintControl");
            this.ErrorSound = this.GetControl<Galbenia.Windows.Controls.MediaPlayer>("ErrorSound");
            this.PosPrintControl = this.GetControl<Galbenia.Windows.Controls.PosPrint>("PosPrintControl");
            this.hpBillTitle = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpBillTitle");
            this.BillTitle = this.GetControl<Galbenia.Windows.Controls.Label>("BillTitle");
            this.labBillState = this.GetControl<Galbenia.Windows.Controls.Label>("labBillState");
            this.VchCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("VchCode");
            this.IsNewNumber = this.GetControl<Galbenia.Windows.Controls.HiddenField>("IsNewNumber");
            this.OrderList = this.GetControl<Galbenia.Windows.Controls.HiddenField>("OrderList");
            this.ddeDisplayMode = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("ddeDisplayMode");
            this.btnCheckStockQty = this.GetControl<Galbenia.Windows.Controls.Button>("btnCheckStockQty");
            this.btnRefreshPrice = this.GetControl<Galbenia.Windows.Controls.Button>("btnRefreshPrice");
            this.btnPrintBarCode = this.GetControl<Galbenia.Windows.Controls.Button>("btnPrintBarCode");
            this.btnShowBaseInfo = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBaseInfo");
            this.btnPreBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnPreBill");
            this.btnNexBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnNexBill");
            // Header panels and editors follow in layout order; the order of lookups does not
            // matter among themselves, only that all finish before the first subscription.
            this.vpHead = this.GetControl<Galbenia.Windows.Controls.VPanel>("vpHead");
            this.vpHead1 = this.GetControl<Galbenia.Windows.Controls.VPanel>("vpHead1");
            this.hpHead1 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpHead1");
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.Number = this.GetControl<Galbenia.Windows.Controls.ButtonEdit>("Number");
            this.BCtype2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BCtype2");
            this.BCtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BCtype");
            this.BCtype3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BCtype3");
            this.Etype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Etype");
            this.PHID = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PHID");
            this.vpHead2 = this.GetControl<Galbenia.Windows.Controls.VPanel>("vpHead2");
            this.hpHead2 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpHead2");
            this.Dtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Dtype");
            this.Btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Ktype2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Ktype2");
            this.Ktype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Ktype");
            this.LimitTime = this.GetControl<Galbenia.Windows.Controls.DateEdit>("LimitTime");
            this.BarterType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BarterType");
            this.vpHead3 = this.GetControl<Galbenia.Windows.Controls.VPanel>("vpHead3");
            this.hpHead3 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpHead3");
            this.InputNo1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("InputNo1");
            this.Summary = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Summary");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Comment");
            this.txtSubscription = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("txtSubscription");
            this.hpHead4 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpHead4");
            this.ems = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ems");
            this.emsaddtel = this.GetControl<Galbenia.Windows.Controls.TextEdit>("emsaddtel");
            this.pgBody = this.GetControl<Galbenia.Windows.Controls.PageControl>("pgBody");
            this.tabpage1 = this.GetControl<Galbenia.Windows.Controls.TabPage>("tabpage1");
            // Grid panel and entry-row lookups; CbUnique, EntryCode and Grid are the ones from
            // this group that later receive handlers.
            this.vpGrid = this.GetControl<Galbenia.Windows.Controls.VPanel>("vpGrid");
            this.hpEntryCode = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpEntryCode");
            this.CbUnique = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CbUnique");
            this.EntryCodeQty = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("EntryCodeQty");
            this.DDLCodeQty = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("DDLCodeQty");
            this.EntryCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("EntryCode");
            this.EntryCodeQty1 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("EntryCodeQty1");
            this.hfcode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hfcode");
            this.Grid = this.GetControl<CarpaClient.Controls.DressGrid>("Grid");
            // Grid columns are fetched into locals, not fields, by composite names that carry both
            // the grid's name and the column's name; they exist only to receive handlers below, so
            // no other member of the class can reach them.
            Galbenia.Windows.Controls.XWSelectorColumn gridXWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn gridXWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.TextColumn gridTextColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.SelectorColumn gridSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍Grid卍selectorColumn1");
            Galbenia.Windows.Controls.SelectorColumn gridSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍Grid卍selectorColumn2");
            // Grid has fifteen XWNumberColumn entries; keep the lookup list and the subscription
            // list in step when adding or removing a column, since each local is used only there.
            Galbenia.Windows.Controls.NumberColumn gridNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.NumberColumn>("__卍Grid卍numberColumn1");
            Galbenia.Windows.Controls.TextColumn gridTextColumn2 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn2");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn6 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn7 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn8 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn9 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn10 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn11 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn12 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn13 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn14 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            Galbenia.Windows.Controls.XWNumberColumn gridXWNumberColumn15 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
            // Row-delete column of Grid; its Click goes to OnRowDeleteClick, separate from the
            // grid-level SelectedRowDeleting event.
            Galbenia.Windows.Controls.RowDeleteColumn gridRowDeleteColumn1 = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            // Second tab page, GridEx and the Grid2 entry row; only EntryCode2, BarterType2 and
            // Grid2 from this group get handlers.
            this.tabpage2 = this.GetControl<Galbenia.Windows.Controls.TabPage>("tabpage2");
            this.GridEx = this.GetControl<Galbenia.Windows.Controls.XWGrid>("GridEx");
            this.vpGrid2 = this.GetControl<Galbenia.Windows.Controls.VPanel>("vpGrid2");
            this.hpEntryCode2 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpEntryCode2");
            this.EntryCodeQty2 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("EntryCodeQty2");
            this.EntryCode2 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("EntryCode2");
            this.BarterType2 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BarterType2");
            this.Grid2 = this.GetControl<CarpaClient.Controls.DressGrid>("Grid2");
            // Grid2's columns use the same composite naming with Grid2 as the grid part; they
            // mirror Grid's columns but stop at fourteen XWNumberColumn entries.
            Galbenia.Windows.Controls.XWSelectorColumn grid2XWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid2卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn grid2XWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid2卍xWSelectorColumn2");
            Galbenia.Windows.Controls.TextColumn grid2TextColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid2卍textColumn1");
            Galbenia.Windows.Controls.SelectorColumn grid2SelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍Grid2卍selectorColumn1");
            Galbenia.Windows.Controls.SelectorColumn grid2SelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍Grid2卍selectorColumn2");
            Galbenia.Windows.Controls.NumberColumn grid2NumberColumn1 = this.GetControl<Galbenia.Windows.Controls.NumberColumn>("__卍Grid2卍numberColumn1");
            Galbenia.Windows.Controls.TextColumn grid2TextColumn2 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid2卍textColumn2");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn6 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn7 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn8 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn9 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn10 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn10");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn11 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn11");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn12 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn12");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn13 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn13");
            Galbenia.Windows.Controls.XWNumberColumn grid2XWNumberColumn14 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid2卍xWNumberColumn14");
            Galbenia.Windows.Controls.RowDeleteColumn grid2RowDeleteColumn1 = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid2卍rowDeleteColumn1");
            // Member card, footer, payment and menu controls are looked up last; most are only
            // referenced, with the exceptions noted at their fields.
            this.hpVip = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpVip");
            this.VipCardNo = this.GetControl<Galbenia.Windows.Controls.TextEdit>("VipCardNo");
            this.VipHolderName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("VipHolderName");
            this.VipIntegral = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("VipIntegral");
            this.VipBalance = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("VipBalance");
            this.VipCardId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardId");
            this.VipDiscount = this.GetControl<Galbenia.Windows.Controls.HiddenField>("VipDiscount");
            this.hpMenu0 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu0");
            this.YSYFTotal = this.GetControl<Galbenia.Windows.Controls.Label>("YSYFTotal");
            this.BYSYFTotal = this.GetControl<Galbenia.Windows.Controls.Label>("BYSYFTotal");
            this.LJYSYFTotal = this.GetControl<Galbenia.Windows.Controls.Label>("LJYSYFTotal");
            this.ReciveTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ReciveTotal");
            this.hpMenu1 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu1");
            this.Preferential = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preferential");
            this.Cash = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Cash");
            this.CashTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("CashTotal");
            this.Bank = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Bank");
            this.BankTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("BankTotal");
            this.Ticket = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Ticket");
            this.YUTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("YUTotal");
            this.StoreMoneyCard = this.GetControl<Galbenia.Windows.Controls.HPanel>("StoreMoneyCard");
            this.btnStoreMoneyCard = this.GetControl<Galbenia.Windows.Controls.Button>("btnStoreMoneyCard");
            this.StoreMoneyCard_Value = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("StoreMoneyCard_Value");
            this.btnShowMoneyCardPayList = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowMoneyCardPayList");
            this.ReturnTotal = this.GetControl<Galbenia.Windows.Controls.HPanel>("ReturnTotal");
            this.ReturnTotal_Label = this.GetControl<Galbenia.Windows.Controls.Label>("ReturnTotal_Label");
            this.ReturnTotal_Value = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ReturnTotal_Value");
            this.hpMenu3 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu3");
            this.hpMenu2 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu2");
            this.hpMenu20 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu20");
            this.hpMenu21 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu21");
            this.btnSaveDraft = this.GetControl<Galbenia.Windows.Controls.Button>("btnSaveDraft");
            this.hpMenu22 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu22");
            this.btnSaveStore = this.GetControl<Galbenia.Windows.Controls.Button>("btnSaveStore");
            this.hpMenu23 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu23");
            this.btnLoadBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnLoadBill");
            this.btnLoadOrder = this.GetControl<Galbenia.Windows.Controls.Button>("btnLoadOrder");
            this.btnLoadSourceBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnLoadSourceBill");
            this.btnInputVip = this.GetControl<Galbenia.Windows.Controls.Button>("btnInputVip");
            this.btnImport = this.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
            this.btnOpenCashBox = this.GetControl<Galbenia.Windows.Controls.Button>("btnOpenCashBox");
            this.hpMenu29 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu29");
            this.btnAccountSubject = this.GetControl<Galbenia.Windows.Controls.Button>("btnAccountSubject");
            this.hpMenu30 = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpMenu30");
            this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.Button>("btnSendMessage");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.Button>("btnPrint");
            this.btnPrintHidden = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintHidden");
            this.PrintObject = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintObject");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The action is read once and every handler below is a method of that one instance, so
            // all events of this form share its state. An Action of another type makes the cast
            // throw InvalidCastException, and a null Action makes the first handler creation
            // throw.
            GoodsBillAction action = (GoodsBillAction)this.Action;
            // Form lifecycle: Loading, Loaded and Change use plain EventHandler, while Closing
            // passes CancelEventArgs so OnFormClose can set Cancel to keep the form open.
            this.Loading += new EventHandler(action.OnFormLoading);
            this.Loaded += new EventHandler(action.OnFormLoaded);
            this.Change += new EventHandler(action.OnFormChange);
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.OnFormClose);
            // Display-mode switch and the four single-purpose toolbar buttons each map to one
            // handler.
            this.ddeDisplayMode.Change += new EventHandler(action.DoChangeDisplayMode);
            this.btnCheckStockQty.Click += new EventHandler(action.OnStockQtyRefresh);
            this.btnRefreshPrice.Click += new EventHandler(action.OnRefreshPrice);
            this.btnPrintBarCode.Click += new EventHandler(action.OnPrintBarCode);
            this.btnShowBaseInfo.Click += new EventHandler(action.OnShowBaseInfo);
            // Both navigation buttons share OnLoadBillFromBtn; see the field note for btnPreBill.
            this.btnPreBill.Click += new EventHandler(action.OnLoadBillFromBtn);
            this.btnNexBill.Click += new EventHandler(action.OnLoadBillFromBtn);
            // Only the number editor's button click is wired, so OnGetVchNumber runs on demand and
            // not on each keystroke.
            this.Number.ButtonClick += new EventHandler(action.OnGetVchNumber);
            // The three BCtype selectors share OnBCtypeChange, while Etype, PHID and Btype each
            // have their own handler.
            this.BCtype2.Change += new EventHandler(action.OnBCtypeChange);
            this.BCtype.Change += new EventHandler(action.OnBCtypeChange);
            this.BCtype3.Change += new EventHandler(action.OnBCtypeChange);
            this.Etype.Change += new EventHandler(action.OnEtypeChange);
            this.PHID.Change += new EventHandler(action.OnPHChange);
            this.Btype.Change += new EventHandler(action.OnBtypeChange);
            // Ktype2 and Ktype share OnKtypeChange; Dtype has no handler between them.
            this.Ktype2.Change += new EventHandler(action.OnKtypeChange);
            this.Ktype.Change += new EventHandler(action.OnKtypeChange);
            // Operation-type changes from the header drop-down go to OnOpTypeChange, the same
            // handler later attached to BarterType2.
            this.BarterType.Change += new EventHandler(action.OnOpTypeChange);
            // Five free-form editors report edits through one OnDataChange, which therefore
            // receives changes of text and number fields alike.
            this.Summary.Change += new EventHandler(action.OnDataChange);
            this.Comment.Change += new EventHandler(action.OnDataChange);
            this.txtSubscription.Change += new EventHandler(action.OnDataChange);
            this.ems.Change += new EventHandler(action.OnDataChange);
            this.emsaddtel.Change += new EventHandler(action.OnDataChange);
            // Unique-code checkbox and the Enter key in EntryCode; EntryCode2 is wired to the same
            // OnEntryCode, so the handler must work out from its arguments which grid's entry row
            // fired.
            this.CbUnique.Click += new EventHandler(action.OnCbUnique);
            this.EntryCode.EnterPress += new EventHandler<EnterPressEventArgs>(action.OnEntryCode);
            // Grid's cell, selection and focus events; SelectionBeforeChanged and SelectionChanged
            // give the action a hook both before and after the current row moves.
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.OnGridCellBeginEdit);
            this.Grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.OnCellRendering);
            this.Grid.SelectionBeforeChanged += new EventHandler(action.OnGridSelectionBeforeChanged);
            this.Grid.SelectionChanged += new EventHandler(action.OnGridSelectionChanged);
            this.Grid.GotFocus += new EventHandler(action.OnGridFocus);
            // SelectedRowDeleting carries CancelEventArgs, so OnSelectedRowDeleting can veto a
            // deletion; only Grid gets this handler, Grid2 does not.
            this.Grid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(action.OnSelectedRowDeleting);
            // Most column edits, from the two XWSelector columns, the second text column and the
            // number columns, funnel into the single OnDataFiledChange, which receives
            // ColumnChangeEventArgs for the edited cell.
            gridXWSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            // Double-clicking the first text column calls OnUnitDoubleClick; it has no Change
            // handler.
            gridTextColumn1.DoubleClick += new EventHandler(action.OnUnitDoubleClick);
            // Both selector columns share the same three handlers, OnPackClick for the button,
            // OnPackChange for the value and OnPackEnterPress for Enter.
            gridSelectorColumn1.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.OnPackClick);
            gridSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnPackChange);
            gridSelectorColumn1.EnterPress += new EventHandler<SelectorEnterPressEventArgs>(action.OnPackEnterPress);
            gridSelectorColumn2.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.OnPackClick);
            gridSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.OnPackChange);
            gridSelectorColumn2.EnterPress += new EventHandler<SelectorEnterPressEventArgs>(action.OnPackEnterPress);
            // The plain number column reports to OnPackQtyChange, not OnDataFiledChange, so its
            // edits take a separate path from the other numeric columns.
            gridNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnPackQtyChange);
            gridTextColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            // XWNumber column 1 has only a Change handler; column 2 adds a double-click.
            gridXWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            // Double-clicks on columns 2 and 3 and Enter in column 3 all go to the same
            // OnQtyDoubleClick method group, which is converted once to EventHandler and once to
            // EventHandler<NumberColumnEnterPressEventArgs>.
            gridXWNumberColumn2.DoubleClick += new EventHandler(action.OnQtyDoubleClick);
            gridXWNumberColumn3.DoubleClick += new EventHandler(action.OnQtyDoubleClick);
            gridXWNumberColumn3.EnterPress += new EventHandler<NumberColumnEnterPressEventArgs>(action.OnQtyDoubleClick);
            gridXWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            // GetDisplayText lets the action supply the text shown for a cell; in Grid it is
            // attached to XWNumber columns 4 to 9, 11, 13, 14 and 15, while columns 1, 2, 3, 10
            // and 12 have no such hook.
            gridXWNumberColumn4.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            // Double-clicking XWNumber columns 4 or 6 calls OnPriceDiscountDoubleClick; no other
            // column is wired to it.
            gridXWNumberColumn4.DoubleClick += new EventHandler(action.OnPriceDiscountDoubleClick);
            gridXWNumberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn5.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            gridXWNumberColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn6.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            gridXWNumberColumn6.DoubleClick += new EventHandler(action.OnPriceDiscountDoubleClick);
            gridXWNumberColumn7.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn7.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            gridXWNumberColumn8.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn8.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            gridXWNumberColumn9.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn9.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            // Columns 10 and 12 have only a Change handler, with no display-text or double-click
            // hooks.
            gridXWNumberColumn10.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn11.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn11.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            gridXWNumberColumn12.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn13.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn13.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            gridXWNumberColumn14.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn14.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            gridXWNumberColumn15.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            gridXWNumberColumn15.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            // Per-row delete button; OnRowDeleteClick gets RowDeleteColumnClickEventArgs for the
            // clicked row.
            gridRowDeleteColumn1.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.OnRowDeleteClick);
            // Second entry row: Enter in EntryCode2 and changes in BarterType2 reuse the handlers
            // of the first row and header.
            this.EntryCode2.EnterPress += new EventHandler<EnterPressEventArgs>(action.OnEntryCode);
            this.BarterType2.Change += new EventHandler(action.OnOpTypeChange);
            // Grid2 receives the same cell, selection and focus handlers as Grid, so those
            // handlers must act on the grid that raised the event rather than assume Grid.
            this.Grid2.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.OnGridCellBeginEdit);
            this.Grid2.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.OnCellRendering);
            this.Grid2.SelectionBeforeChanged += new EventHandler(action.OnGridSelectionBeforeChanged);
            this.Grid2.SelectionChanged += new EventHandler(action.OnGridSelectionChanged);
            this.Grid2.GotFocus += new EventHandler(action.OnGridFocus);
            // Grid2's columns repeat Grid's wiring column for column through XWNumber column 12,
            // including the pack, quantity, price-discount and display-text hooks.
            grid2XWSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2TextColumn1.DoubleClick += new EventHandler(action.OnUnitDoubleClick);
            grid2SelectorColumn1.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.OnPackClick);
            grid2SelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnPackChange);
            grid2SelectorColumn1.EnterPress += new EventHandler<SelectorEnterPressEventArgs>(action.OnPackEnterPress);
            grid2SelectorColumn2.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.OnPackClick);
            grid2SelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.OnPackChange);
            grid2SelectorColumn2.EnterPress += new EventHandler<SelectorEnterPressEventArgs>(action.OnPackEnterPress);
            grid2NumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnPackQtyChange);
            grid2TextColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn2.DoubleClick += new EventHandler(action.OnQtyDoubleClick);
            grid2XWNumberColumn3.DoubleClick += new EventHandler(action.OnQtyDoubleClick);
            grid2XWNumberColumn3.EnterPress += new EventHandler<NumberColumnEnterPressEventArgs>(action.OnQtyDoubleClick);
            grid2XWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn4.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            grid2XWNumberColumn4.DoubleClick += new EventHandler(action.OnPriceDiscountDoubleClick);
            grid2XWNumberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn5.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            grid2XWNumberColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn6.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            grid2XWNumberColumn6.DoubleClick += new EventHandler(action.OnPriceDiscountDoubleClick);
            grid2XWNumberColumn7.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn7.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            grid2XWNumberColumn8.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn8.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            grid2XWNumberColumn9.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn9.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            grid2XWNumberColumn10.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn11.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn11.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.OnGetDataFieldDisplayText);
            grid2XWNumberColumn12.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            // Grid2's columns 13 and 14 get only Change, without the GetDisplayText that Grid's
            // columns 13 and 14 receive, and Grid2 has no fifteenth number column.
            grid2XWNumberColumn13.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            grid2XWNumberColumn14.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            // Grid2's row-delete column is wired, but Grid2 has no SelectedRowDeleting handler.
            grid2RowDeleteColumn1.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.OnRowDeleteClick);
            // Preferential is the only payment editor whose changes reach the action.
            this.Preferential.Change += new EventHandler(action.OnPreferentialChange);
            // Both save buttons call OnBillSave; see the field note for btnSaveDraft.
            this.btnSaveDraft.Click += new EventHandler(action.OnBillSave);
            this.btnSaveStore.Click += new EventHandler(action.OnBillSave);
            // Each loading, member and import button has its own Click handler.
            this.btnLoadBill.Click += new EventHandler(action.OnLoadBill);
            this.btnLoadOrder.Click += new EventHandler(action.OnLoadOrder);
            this.btnLoadSourceBill.Click += new EventHandler(action.OnLoadSourceBill);
            this.btnInputVip.Click += new EventHandler(action.OnInputVip);
            this.btnImport.Click += new EventHandler(action.OnImport);
            // Account-subject, messaging and print buttons; the print click goes to OnPrintClick,
            // not to the hidden print button.
            this.btnAccountSubject.Click += new EventHandler(action.OnAccountSubject);
            this.btnSendMessage.Click += new EventHandler(action.OnSendMessage);
            this.btnPrint.Click += new EventHandler(action.OnPrintClick);
            // When the report runs, PrintObject raises GetMasterData and InitDetailList, and the
            // action fills their event arguments with the bill's header and detail data.
            this.PrintObject.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.PrintObject.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.DoInitDetailList);
        }

        /// <summary>
        /// Empty constructor: every lookup and subscription is deferred to InitializeAction, so all
        /// control fields stay null until that override runs.
        /// </summary>
        public GoodsBillForm()
        {
        }

    }
}
