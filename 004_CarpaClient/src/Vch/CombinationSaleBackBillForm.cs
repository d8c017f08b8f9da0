/*
 * Connects a bill-entry form's named controls to typed fields and sends their events to a single
 * action object. InitializeAction looks up each control by its string name through GetControl.
 * Controls that other code needs are kept as internal fields; hotkeys, grid columns and one report
 * action are kept only as locals. It then casts the form's Action to CombinationSaleBackBillAction
 * and subscribes that object's methods to the controls' events. The two grids, GridCombination and
 * Grid, get nearly the same handler set, so any per-grid behaviour must come from the sender or
 * the event arguments. Every lookup runs before the cast and the subscriptions, because each +=
 * dereferences a control fetched above it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Windows.Controls.Primitives;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Declares no logic of its own besides the wiring in InitializeAction; every reaction to user
    /// input lives in the action object. Each field stays null until InitializeAction assigns it,
    /// so nothing should read these fields before that method has run. Internal visibility lets
    /// other code in the same assembly reach the controls without another name lookup.
    /// </summary>
    public class CombinationSaleBackBillForm : Galbenia.Windows.Controls.Form
    {
		internal Galbenia.Windows.Controls.Label lblTitle;
		/// <summary>
		/// The hidden fields from BillType down to LanvatoBalance are looked up but never wired to
		/// a handler below. A change to their values triggers nothing in this class; they are only
		/// reachable state for code that holds a reference to the form.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField BillType;
		internal Galbenia.Windows.Controls.HiddenField BillID;
		internal Galbenia.Windows.Controls.HiddenField DefaultQty;
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		internal Galbenia.Windows.Controls.HiddenField OldBillNumberId;
		internal Galbenia.Windows.Controls.HiddenField OldBillID;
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
		internal Galbenia.Windows.Controls.HiddenField hdnIfSaleBackSerialIn;
		internal Galbenia.Windows.Controls.HiddenField UserConfig;
		internal Galbenia.Windows.Controls.HiddenField MultAtype;
		/// <summary>
		/// VipCardNote and CouponNote are display labels with no handler attached here. CouponInfo,
		/// UseExchangeCoupon and CouponCashTotal00, declared just after them, are hidden fields
		/// with no handler either.
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel VipCardNote;
		internal Galbenia.Windows.Controls.TextLabel CouponNote;
		internal Galbenia.Windows.Controls.HiddenField CouponInfo;
		internal Galbenia.Windows.Controls.HiddenField UseExchangeCoupon;
		internal Galbenia.Windows.Controls.HiddenField CouponCashTotal00;
		internal Galbenia.Windows.Controls.HiddenField ktypeinfo;
		internal Galbenia.Windows.Controls.HiddenField btypePrint;
		internal Galbenia.Windows.Controls.HiddenField isini;
		internal Galbenia.Windows.Controls.HiddenField isyapi;
		internal Galbenia.Windows.Controls.HiddenField yapiorderid;
		internal Galbenia.Windows.Controls.HiddenField lanvatoStr;
		internal Galbenia.Windows.Controls.HiddenField MultBrand;
		internal Galbenia.Windows.Controls.HiddenField LanvatoBalance;
		/// <summary>
		/// The four text labels Checke, UpdateE, Checker and Tallyer get no event handler in
		/// InitializeAction; they are fetched only so other code can set or read them through these
		/// fields.
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel Checke;
		internal Galbenia.Windows.Controls.TextLabel UpdateE;
		internal Galbenia.Windows.Controls.TextLabel Checker;
		internal Galbenia.Windows.Controls.TextLabel Tallyer;
		/// <summary>
		/// Tax and Discount are the only two bill-level NumberEdits near the top of the form that
		/// drive dedicated handlers, doChangeBillTax and doChangeBillDiscount, on every Change
		/// event.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit Tax;
		internal Galbenia.Windows.Controls.NumberEdit Discount;
		internal Galbenia.Windows.Controls.DropDownEdit PriceType;
		/// <summary>
		/// VipInput shares its handler, doVipCardInput, with the local __hotkey4, so the button
		/// click and the hotkey run the same action code.
		/// </summary>
		internal Galbenia.Windows.Controls.Button VipInput;
		/// <summary>
		/// BillAssistant and pmDropDown get no handler themselves. Each MenuItem declared after
		/// them, from PricetableBtn to DeleteIsQtyZero, gets exactly one Click handler in
		/// InitializeAction.
		/// </summary>
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
		internal Galbenia.Windows.Controls.MenuItem PricetableBtn;
		internal Galbenia.Windows.Controls.MenuItem ShowBalance;
		internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
		internal Galbenia.Windows.Controls.MenuItem StockPriceInfo;
		internal Galbenia.Windows.Controls.MenuItem PriceAdjust;
		internal Galbenia.Windows.Controls.MenuItem HisSaleInof;
		internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
		internal Galbenia.Windows.Controls.MenuItem modifyBill;
		internal Galbenia.Windows.Controls.MenuItem RedWord;
		internal Galbenia.Windows.Controls.MenuItem btnBillLog;
		internal Galbenia.Windows.Controls.MenuItem btnUpFile;
		internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
		internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
		internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
		internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
		internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
		/// <summary>
		/// FlowPanelParent and FlowPanel are layout containers; they are fetched but get no events.
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
		/// <summary>
		/// BillDate, BillCode, Department and StockInDeadline all route Change to the shared
		/// doDataChange. Subsite, Btype, Denominated, Employee and Stock each get a more specific
		/// handler.
		/// </summary>
		internal Galbenia.Windows.Controls.DateEdit BillDate;
		internal Galbenia.Windows.Controls.TextEdit BillCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		/// <summary>
		/// Btype and Denominated both send Change to doBtypeChange. Btype additionally raises
		/// SelectorSelected, which goes to doBtypeSelectorSelected with its own event-argument
		/// type.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
		internal Galbenia.Windows.Controls.DropDownEdit Currency;
		internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
		internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
		/// <summary>
		/// Of the four totals here, only NCompleteTotal and NInvoiceMoney get Change handlers
		/// below. CompleteTotal and InvoiceMoney are fetched without any subscription.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
		internal Galbenia.Windows.Controls.NumberEdit InvoiceMoney;
		internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
		internal Galbenia.Windows.Controls.NumberEdit NInvoiceMoney;
		internal Galbenia.Windows.Controls.TextEdit entryCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		/// <summary>
		/// ChargeOffTotal gets no handler, while NChargeOffTotal routes Change to
		/// ChangeChargeOffTotal.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
		internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
		/// <summary>
		/// Atypeid1CanSelect and IfInvoice are looked up but not wired to any event in this class.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
		internal Galbenia.Windows.Controls.CheckBox IfInvoice;
		internal Galbenia.Windows.Controls.DateLimitEdit StockInDeadline;
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel1;
		/// <summary>
		/// The five text labels ystotal through ysyftotal are display-only from the point of view
		/// of this class; no handler is attached to them.
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel ystotal;
		internal Galbenia.Windows.Controls.TextLabel yftotal;
		internal Galbenia.Windows.Controls.TextLabel yustotal;
		internal Galbenia.Windows.Controls.TextLabel yuftotal;
		internal Galbenia.Windows.Controls.TextLabel ysyftotal;
		internal Galbenia.Windows.Controls.VPanel pnlList;
		internal Galbenia.Windows.Controls.VPanel customPanel;
		/// <summary>
		/// GridCombination and Grid are both FXGrid controls and share most handlers below. A
		/// handler shared by both cannot assume which grid raised the event.
		/// </summary>
		internal CarpaClient.Controls.FXGrid GridCombination;
		internal CarpaClient.Controls.FXGrid Grid;
		/// <summary>
		/// SerialPanel and SerialPanelRun are fetched for outside access only; no event of theirs
		/// is subscribed here.
		/// </summary>
		internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
		internal Galbenia.Windows.Controls.Run SerialPanelRun;
		/// <summary>
		/// MultAtypeSelect's Click goes to doMultAtypeSelect. Atype, declared next, only routes
		/// Change to the generic doDataChange.
		/// </summary>
		internal Galbenia.Windows.Controls.Button MultAtypeSelect;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
		/// <summary>
		/// Of TotalInmoney, Preference and AfterPreference, only Preference has a handler of its
		/// own (doPreferenceChange). The other two fall back to doDataChange.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
		internal Galbenia.Windows.Controls.NumberEdit Preference;
		internal Galbenia.Windows.Controls.NumberEdit AfterPreference;
		internal Galbenia.Windows.Controls.Button btnAllDiscount;
		internal Galbenia.Windows.Controls.TextEdit ShowAllDiscount;
		/// <summary>
		/// ptypeselect and UserCodeOrFullName receive no handlers. QueryFilter's EnterPress and
		/// QueryPtype's Click both reach doMultQueryPtype.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel ptypeselect;
		internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
		internal Galbenia.Windows.Controls.TextEdit QueryFilter;
		internal Galbenia.Windows.Controls.Button QueryPtype;
		internal Galbenia.Windows.Controls.Button btnLanvatoBalance;
		internal Galbenia.Windows.Controls.Button auditBill;
		internal Galbenia.Windows.Controls.Button auditBillProcess;
		/// <summary>
		/// btnPrint and SerialPrint get no Click handler in this method. The report event handlers
		/// are attached to acReport and to the local __reportAction1 instead. SerialPrintNum gets
		/// no handler either.
		/// </summary>
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction acReport;
		internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
		internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
		/// <summary>
		/// Each of the three load buttons, LoadSaleBill, LoadAuditBill and LoadDraft, routes its
		/// Click to a separate action method.
		/// </summary>
		internal Galbenia.Windows.Controls.Button LoadSaleBill;
		internal Galbenia.Windows.Controls.Button LoadAuditBill;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		/// <summary>
		/// VaildataDraft and VaildataSave are wired to the same doVaildata method. The method has
		/// only the sender argument to tell which of the two buttons was pressed.
		/// </summary>
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button VaildataSave;
		/// <summary>
		/// btnQueryAtype and btnQueryTransferAtype share doQueryAuditAtype, so the same sender rule
		/// applies as for the two validation buttons.
		/// </summary>
		internal Galbenia.Windows.Controls.Button btnQueryAtype;
		internal Galbenia.Windows.Controls.Button btnQueryTransferAtype;
		internal Galbenia.Windows.Controls.Button btnPerformance;
		internal Galbenia.Windows.Controls.Button Import;
		internal Galbenia.Windows.Controls.Button btnQueryBill;
		/// <summary>
		/// btnClose gets no handler here. Closing the form goes through the form-level Closing
		/// event wired in InitializeAction.
		/// </summary>
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		/// <summary>
		/// DebuggerNonUserCodeAttribute tells the debugger to treat this method as non-user code,
		/// so stepping with Just My Code skips over it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
			// Each string passed to GetControl must name a control of exactly the given type in
			// the form's layout. The compiler cannot check these strings, so renaming a control in
			// the layout requires the same change here.
			lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			BillID = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillID");
			DefaultQty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
			BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			OldBillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("OldBillNumberId");
			OldBillID = this.GetControl<Galbenia.Windows.Controls.HiddenField>("OldBillID");
			CheckIndex = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
			hdnGridReadOnly = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
			hdnMngSerial = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
			VipCardNo = this.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardNo");
			VipCardKl = this.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardKl");
			vipcardtypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("vipcardtypeid");
			GridType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
			PriceTrack = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
			DoubleUnit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
			Costing = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
			IfMultiCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
			PrintOrder = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			PrintDraft = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			hdnIfSaleBackSerialIn = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnIfSaleBackSerialIn");
			// The this. qualifier here and on Stock further down binds to the same field as the
			// unqualified names used elsewhere; it changes nothing.
			this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
			MultAtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
			VipCardNote = this.GetControl<Galbenia.Windows.Controls.TextLabel>("VipCardNote");
			CouponNote = this.GetControl<Galbenia.Windows.Controls.TextLabel>("CouponNote");
			CouponInfo = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CouponInfo");
			UseExchangeCoupon = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UseExchangeCoupon");
			CouponCashTotal00 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CouponCashTotal00");
			ktypeinfo = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeinfo");
			btypePrint = this.GetControl<Galbenia.Windows.Controls.HiddenField>("btypePrint");
			isini = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
			isyapi = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isyapi");
			yapiorderid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("yapiorderid");
			lanvatoStr = this.GetControl<Galbenia.Windows.Controls.HiddenField>("lanvatoStr");
			MultBrand = this.GetControl<Galbenia.Windows.Controls.HiddenField>("MultBrand");
			LanvatoBalance = this.GetControl<Galbenia.Windows.Controls.HiddenField>("LanvatoBalance");
			// __hotkey1 is held only in a local variable. Once this method returns, the hotkey is
			// reachable only by another GetControl call, but its Execute subscription stays in
			// place.
			Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			Checke = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
			UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
			Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
			Tallyer = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
			Tax = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
			Discount = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Discount");
			PriceType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
			VipInput = this.GetControl<Galbenia.Windows.Controls.Button>("VipInput");
			BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			PricetableBtn = this.GetControl<Galbenia.Windows.Controls.MenuItem>("PricetableBtn");
			ShowBalance = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
			StockQtyInTime = this.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
			StockPriceInfo = this.GetControl<Galbenia.Windows.Controls.MenuItem>("StockPriceInfo");
			PriceAdjust = this.GetControl<Galbenia.Windows.Controls.MenuItem>("PriceAdjust");
			HisSaleInof = this.GetControl<Galbenia.Windows.Controls.MenuItem>("HisSaleInof");
			ShowHeadDetail = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			modifyBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
			RedWord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
			btnBillLog = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
			btnUpFile = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			btnBillCustom = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			btnSendMessage = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			DeleteIsQtyZero = this.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
			FlowPanelParent = this.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
			FlowPanel = this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			Btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
			Denominated = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
			Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			this.Stock = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
			Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			ExchangeRate = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
			AlertDay = this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
			CompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
			InvoiceMoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("InvoiceMoney");
			NCompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
			NInvoiceMoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NInvoiceMoney");
			entryCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
			Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			ChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
			NChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
			Atypeid1CanSelect = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
			IfInvoice = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IfInvoice");
			StockInDeadline = this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("StockInDeadline");
			FlowPanel1 = this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel1");
			ystotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("ystotal");
			yftotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("yftotal");
			yustotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("yustotal");
			yuftotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("yuftotal");
			ysyftotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("ysyftotal");
			pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
			customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
			// The hotkeys __hotkey2 to __hotkey6 are likewise locals. Each one gets exactly one
			// Execute handler further down.
			Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
			Galbenia.Windows.Controls.Hotkey __hotkey3 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
			Galbenia.Windows.Controls.Hotkey __hotkey4 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
			Galbenia.Windows.Controls.Hotkey __hotkey5 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
			Galbenia.Windows.Controls.Hotkey __hotkey6 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
			// Thirty-two columns of GridCombination are looked up here: four selector columns,
			// twenty-four number columns, one text, one drop-down, one dynamic and one row-delete
			// column. All of them are locals.
			GridCombination = this.GetControl<CarpaClient.Controls.FXGrid>("GridCombination");
			// The selector columns are numbered differently from Grid's. For example,
			// GridCombination's selector column 1 pairs with Grid's column 2 (both go to
			// doGridStockChange). GridCombination's columns 2 and 3 pair with Grid's columns 4 and
			// 5 (doPtypeChange), and column 4 pairs with Grid's column 6 (doItemChange).
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridCombination卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridCombination卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn2");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridCombination卍xWSelectorColumn3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn3");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridCombination卍xWSelectorColumn4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridCombination卍xWSelectorColumn4");
			// Number columns 1 through 24 carry the same numbering and the same handlers in both
			// grids. For example, xWNumberColumn10 in either grid goes to doQtyChange on Change
			// and to InputBasicNumber on DoubleClick.
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn3");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn4");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn5");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn6 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn6");
			Galbenia.Windows.Controls.TextColumn __卍GridCombination卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridCombination卍textColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn7 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn7");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn8 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn8");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn9 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn9");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn10 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn10");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn11 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn11");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn12 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn12");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn13 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn13");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn14 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn14");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn15 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn15");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn16 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn16");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn17 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn17");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn18 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn18");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn19 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn19");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn20 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn20");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn21 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn21");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn22 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn22");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn23 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn23");
			// The drop-down, dynamic and row-delete columns close GridCombination's list. The
			// row-delete column is the one column whose handler differs from Grid's counterpart.
			Galbenia.Windows.Controls.DropDownColumn __卍GridCombination卍dropDownColumn1 = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍GridCombination卍dropDownColumn1");
			Galbenia.Windows.Controls.XWDynamicColumn __卍GridCombination卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍GridCombination卍xWDynamicColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridCombination卍xWNumberColumn24 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridCombination卍xWNumberColumn24");
			Galbenia.Windows.Controls.RowDeleteColumn __卍GridCombination卍rowDeleteColumn1 = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍GridCombination卍rowDeleteColumn1");
			// Grid's lookup covers thirty-six columns: six selector columns, two date columns,
			// twenty-four number columns, one text, one drop-down, one dynamic and one row-delete
			// column.
			Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// Grid's first selector column has no counterpart in GridCombination. It is the only
			// column here with ShortcutPress and GetDisplayText handlers attached.
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn6 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
			// The two date columns exist only in Grid and share a single Change handler.
			Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
			Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
			Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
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
			Galbenia.Windows.Controls.DropDownColumn __卍Grid卍dropDownColumn1 = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
			Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn24 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn24");
			Galbenia.Windows.Controls.RowDeleteColumn __卍Grid卍rowDeleteColumn1 = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
			// SerialPanel and SerialPanelRun are assigned after both grids but are never
			// subscribed to.
			SerialPanel = this.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
			SerialPanelRun = this.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
			MultAtypeSelect = this.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
			Atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
			TotalInmoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
			Preference = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preference");
			AfterPreference = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference");
			btnAllDiscount = this.GetControl<Galbenia.Windows.Controls.Button>("btnAllDiscount");
			ShowAllDiscount = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ShowAllDiscount");
			ptypeselect = this.GetControl<Galbenia.Windows.Controls.HPanel>("ptypeselect");
			UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
			QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
			QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
			btnLanvatoBalance = this.GetControl<Galbenia.Windows.Controls.Button>("btnLanvatoBalance");
			auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
			SerialPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
			// __reportAction1 is a local report action, unlike acReport, which is a field. Its two
			// event handlers are wired near the end of this method.
			Galbenia.Windows.Controls.ReportAction __reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
			SerialPrintNum = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
			LoadSaleBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadSaleBill");
			LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
			LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
			btnQueryTransferAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryTransferAtype");
			btnPerformance = this.GetControl<Galbenia.Windows.Controls.Button>("btnPerformance");
			Import = this.GetControl<Galbenia.Windows.Controls.Button>("Import");
			btnQueryBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
			btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			// The explicit cast throws if this.Action is of another type. The Action must
			// therefore already be a CombinationSaleBackBillAction before InitializeAction runs,
			// and every handler below is bound to that one instance.
			CombinationSaleBackBillAction action = (CombinationSaleBackBillAction)this.Action;
			// Closing supplies CancelEventArgs, whose Cancel flag is the standard way for
			// doFormClose to stop the form from closing.
			this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
			// doLoaded is subscribed here, so it only runs for Loaded events raised after
			// InitializeAction has completed.
			this.Loaded += new EventHandler(action.doLoaded);
			// Each += adds one subscription. Running InitializeAction twice on the same controls
			// would make every handler below fire twice per event.
			__hotkey1.Execute += new EventHandler(action.doGridFocus);
			// Bill-level tax and discount edits each have a dedicated handler, separate from the
			// per-row tax and discount columns in the grids.
			Tax.Change += new EventHandler(action.doChangeBillTax);
			Discount.Change += new EventHandler(action.doChangeBillDiscount);
			// This is the same doVipCardInput that __hotkey4 triggers further down.
			VipInput.Click += new EventHandler(action.doVipCardInput);
			// Each menu item in the pmDropDown group gets one Click handler. DeleteIsQtyZero is
			// the last of them.
			PricetableBtn.Click += new EventHandler(action.ShowPriceRule);
			ShowBalance.Click += new EventHandler(action.doShowBalance);
			StockQtyInTime.Click += new EventHandler(action.doStockQtyInTime);
			StockPriceInfo.Click += new EventHandler(action.doPmPriceInfo);
			PriceAdjust.Click += new EventHandler(action.doPriceAdjust);
			HisSaleInof.Click += new EventHandler(action.doShowHisSaleInfo);
			ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
			modifyBill.Click += new EventHandler(action.doModiBill);
			RedWord.Click += new EventHandler(action.doRedWord);
			btnBillLog.Click += new EventHandler(action.dobtnBillLog);
			btnUpFile.Click += new EventHandler(action.DoUpFile);
			btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
			btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
			btnBillCustom.Click += new EventHandler(action.doBillCustom);
			btnSendMessage.Click += new EventHandler(action.doSendMessage);
			DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
			// doDataChange is the catch-all change handler. BillDate, BillCode, Department,
			// StockInDeadline, both grids' Change events, Atype, TotalInmoney and AfterPreference
			// all feed it, so a change to its behaviour affects all of them.
			BillDate.Change += new EventHandler(action.doDataChange);
			BillCode.Change += new EventHandler(action.doDataChange);
			// Subsite routes its Change to doStypeChange rather than to the generic doDataChange.
			Subsite.Change += new EventHandler(action.doStypeChange);
			Btype.Change += new EventHandler(action.doBtypeChange);
			// SelectorSelected uses SelectorSelectedEventArgs, so doBtypeSelectorSelected is a
			// separate handler from the doBtypeChange method bound on the line above.
			Btype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
			// Denominated reuses doBtypeChange, so that method runs for changes to either Btype or
			// Denominated.
			Denominated.Change += new EventHandler(action.doBtypeChange);
			Employee.Change += new EventHandler(action.doEtypeChange);
			Department.Change += new EventHandler(action.doDataChange);
			// The header Stock selector goes to doSaleBackKtypeChange, while the stock selector
			// columns inside the grids go to doGridStockChange.
			this.Stock.Change += new EventHandler(action.doSaleBackKtypeChange);
			// Currency and ExchangeRate each have their own handler, CurrencyChange and RateChange
			// respectively.
			Currency.Change += new EventHandler(action.CurrencyChange);
			ExchangeRate.Change += new EventHandler(action.RateChange);
			// Only the N-prefixed totals react to edits, through doNCompleteTotalChange and
			// doNInvoiceMoneyChange.
			NCompleteTotal.Change += new EventHandler(action.doNCompleteTotalChange);
			NInvoiceMoney.Change += new EventHandler(action.doNInvoiceMoneyChange);
			// entryCode reacts to the Enter key through EnterPress, not to Change, so typing alone
			// does not trigger DoEntryCodeEnter.
			entryCode.EnterPress += new EventHandler<EnterPressEventArgs>(action.DoEntryCodeEnter);
			// Explain and Comment each get a pair of handlers: one for Change and one for
			// EnterPress.
			Explain.Change += new EventHandler(action.doExpDataChange);
			Explain.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
			Comment.Change += new EventHandler(action.doComDataChange);
			Comment.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
			// NChargeOffTotal's Change goes to ChangeChargeOffTotal; the plain ChargeOffTotal
			// field gets no subscription.
			NChargeOffTotal.Change += new EventHandler(action.ChangeChargeOffTotal);
			StockInDeadline.Change += new EventHandler(action.doDataChange);
			// Hotkeys 2 to 6 each trigger a distinct action method. __hotkey4 duplicates the
			// VipInput button's handler.
			__hotkey2.Execute += new EventHandler(action.doCtrlShiftF2);
			__hotkey3.Execute += new EventHandler(action.doSelectGoodsNumber);
			__hotkey4.Execute += new EventHandler(action.doVipCardInput);
			__hotkey5.Execute += new EventHandler(action.doPjtm);
			__hotkey6.Execute += new EventHandler(action.doChangeRowState);
			// GridCombination's Change also feeds doDataChange, in addition to the per-column
			// Change handlers bound below.
			GridCombination.Change += new EventHandler(action.doDataChange);
			// doNewRecord, doGridCellBeginEdit, doDisplayRowSerial, doSelectionBeforeChanged,
			// doLoadSerial and doSummaryChanged are shared with Grid. Each of them receives events
			// from both grids.
			GridCombination.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
			GridCombination.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			GridCombination.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
			GridCombination.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
			GridCombination.SelectionChanged += new EventHandler(action.doLoadSerial);
			GridCombination.SummaryChanged += new EventHandler(action.doSummaryChanged);
			// SelectedRowDeleting carries CancelEventArgs, yet the row-delete column's Click below
			// binds the same doGridCombinationRowDeleted with RowDeleteColumnClickEventArgs. That
			// method must therefore accept both argument types.
			GridCombination.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doGridCombinationRowDeleted);
			// DoRowDeleting is bound on RowDeleting for both grids. GridCombination has no
			// RowDeleted subscription, unlike Grid.
			GridCombination.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(action.DoRowDeleting);
			// For GridCombination, selector column 1 is the stock column and columns 2 and 3 both
			// feed doPtypeChange.
			__卍GridCombination卍xWSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doGridStockChange);
			__卍GridCombination卍xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
			__卍GridCombination卍xWSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
			__卍GridCombination卍xWSelectorColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doItemChange);
			// Number columns 1 to 6 map to price, total, discount price, discount total, tax price
			// and tax total handlers, in that order.
			__卍GridCombination卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doPriceChange);
			__卍GridCombination卍xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doTotalChange);
			__卍GridCombination卍xWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountPriceChange);
			__卍GridCombination卍xWNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountTotalChange);
			__卍GridCombination卍xWNumberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxPriceChange);
			__卍GridCombination卍xWNumberColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxTotalChange);
			// The text column reacts to DoubleClick through selectUnit and has no Change handler.
			__卍GridCombination卍textColumn1.DoubleClick += new EventHandler(action.selectUnit);
			__卍GridCombination卍xWNumberColumn7.Change += new EventHandler<ColumnChangeEventArgs>(action.doMQtyChange);
			// xWNumberColumn8 carries two handlers: doSelectPrice on DoubleClick and
			// doCurmSalePriceChange on Change.
			__卍GridCombination卍xWNumberColumn8.DoubleClick += new EventHandler(action.doSelectPrice);
			__卍GridCombination卍xWNumberColumn8.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmSalePriceChange);
			__卍GridCombination卍xWNumberColumn9.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSaleTotalChange);
			__卍GridCombination卍xWNumberColumn10.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
			// xWNumberColumn10 pairs doQtyChange on Change with InputBasicNumber on DoubleClick.
			__卍GridCombination卍xWNumberColumn10.DoubleClick += new EventHandler(action.InputBasicNumber);
			__卍GridCombination卍xWNumberColumn11.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSalePriceChange);
			__卍GridCombination卍xWNumberColumn12.Change += new EventHandler<ColumnChangeEventArgs>(action.doUnitRateChange);
			__卍GridCombination卍xWNumberColumn13.Change += new EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
			__卍GridCombination卍xWNumberColumn14.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountChange);
			__卍GridCombination卍xWNumberColumn15.Change += new EventHandler<ColumnChangeEventArgs>(action.doCompleteQtyChange);
			__卍GridCombination卍xWNumberColumn16.Change += new EventHandler<ColumnChangeEventArgs>(action.doGridNInvoiceMoneyChange);
			__卍GridCombination卍xWNumberColumn17.Change += new EventHandler<ColumnChangeEventArgs>(action.doInvoiceQtyChange);
			__卍GridCombination卍xWNumberColumn18.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
			__卍GridCombination卍xWNumberColumn19.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTotalChange);
			__卍GridCombination卍xWNumberColumn20.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxChange);
			__卍GridCombination卍xWNumberColumn21.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
			// xWNumberColumn21 pairs doCurmTaxPriceChange on Change with doSelectCurmTaxPrice on
			// DoubleClick. It is the third number column with both events wired, after 8 and 10.
			__卍GridCombination卍xWNumberColumn21.DoubleClick += new EventHandler(action.doSelectCurmTaxPrice);
			__卍GridCombination卍xWNumberColumn22.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxMoneyChange);
			__卍GridCombination卍xWNumberColumn23.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxTotalChange);
			// The drop-down column's Change goes to onSelectChange in both grids.
			__卍GridCombination卍dropDownColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.onSelectChange);
			// The dynamic column uses the library's own NotifyConfigEventHandler delegate type
			// rather than a generic EventHandler.
			__卍GridCombination卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
			// GetDisplayText lets doNoReferPriceText supply the text shown for xWNumberColumn24,
			// so what the cell displays may differ from the value it stores.
			__卍GridCombination卍xWNumberColumn24.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoReferPriceText);
			// GridCombination's delete column routes to doGridCombinationRowDeleted, while Grid's
			// delete column further down uses onRowDelete.
			__卍GridCombination卍rowDeleteColumn1.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.doGridCombinationRowDeleted);
			// Grid subscribes RowDeleted to doRowDeleted and RowDeleting to DoRowDeleting, but has
			// no SelectedRowDeleting subscription.
			Grid.Change += new EventHandler(action.doDataChange);
			Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
			Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
			Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
			Grid.SelectionChanged += new EventHandler(action.doLoadSerial);
			Grid.SummaryChanged += new EventHandler(action.doSummaryChanged);
			Grid.RowDeleted += new EventHandler(action.doRowDeleted);
			Grid.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(action.DoRowDeleting);
			// doViewOutSerial is bound to both ShortcutPress and DoubleClick, which carry
			// SelectorShortcutPressEventArgs and SelectorDoubleClickEventArgs, so it must accept
			// both argument types.
			__卍Grid卍xWSelectorColumn1.ShortcutPress += new EventHandler<SelectorShortcutPressEventArgs>(action.doViewOutSerial);
			// doGetSNDisplayText supplies the text displayed in Grid's first selector column.
			__卍Grid卍xWSelectorColumn1.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
			__卍Grid卍xWSelectorColumn1.DoubleClick += new EventHandler<SelectorDoubleClickEventArgs>(action.doViewOutSerial);
			// Grid's selector columns are shifted against GridCombination's: stock is column 2
			// here.
			__卍Grid卍xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doGridStockChange);
			// doCombinationPtypeChange is bound only to Grid's selector column 3 and has no
			// counterpart in GridCombination.
			__卍Grid卍xWSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doCombinationPtypeChange);
			__卍Grid卍xWSelectorColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
			__卍Grid卍xWSelectorColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.doPtypeChange);
			__卍Grid卍xWSelectorColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.doItemChange);
			// Both date columns route Change to doProduceDateOrValidDateEnter, so that handler
			// receives edits from either column.
			__卍Grid卍dateColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
			__卍Grid卍dateColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doProduceDateOrValidDateEnter);
			// From here to xWNumberColumn24, Grid's handler list matches GridCombination's number
			// columns line for line. Changing one list usually means changing both.
			__卍Grid卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doPriceChange);
			__卍Grid卍xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doTotalChange);
			__卍Grid卍xWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountPriceChange);
			__卍Grid卍xWNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountTotalChange);
			__卍Grid卍xWNumberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxPriceChange);
			__卍Grid卍xWNumberColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxTotalChange);
			__卍Grid卍textColumn1.DoubleClick += new EventHandler(action.selectUnit);
			__卍Grid卍xWNumberColumn7.Change += new EventHandler<ColumnChangeEventArgs>(action.doMQtyChange);
			__卍Grid卍xWNumberColumn8.DoubleClick += new EventHandler(action.doSelectPrice);
			__卍Grid卍xWNumberColumn8.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmSalePriceChange);
			__卍Grid卍xWNumberColumn9.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSaleTotalChange);
			__卍Grid卍xWNumberColumn10.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
			__卍Grid卍xWNumberColumn10.DoubleClick += new EventHandler(action.InputBasicNumber);
			__卍Grid卍xWNumberColumn11.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSalePriceChange);
			__卍Grid卍xWNumberColumn12.Change += new EventHandler<ColumnChangeEventArgs>(action.doUnitRateChange);
			__卍Grid卍xWNumberColumn13.Change += new EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
			__卍Grid卍xWNumberColumn14.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountChange);
			__卍Grid卍xWNumberColumn15.Change += new EventHandler<ColumnChangeEventArgs>(action.doCompleteQtyChange);
			__卍Grid卍xWNumberColumn16.Change += new EventHandler<ColumnChangeEventArgs>(action.doGridNInvoiceMoneyChange);
			__卍Grid卍xWNumberColumn17.Change += new EventHandler<ColumnChangeEventArgs>(action.doInvoiceQtyChange);
			__卍Grid卍xWNumberColumn18.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
			__卍Grid卍xWNumberColumn19.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTotalChange);
			__卍Grid卍xWNumberColumn20.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxChange);
			__卍Grid卍xWNumberColumn21.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
			__卍Grid卍xWNumberColumn21.DoubleClick += new EventHandler(action.doSelectCurmTaxPrice);
			__卍Grid卍xWNumberColumn22.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxMoneyChange);
			__卍Grid卍xWNumberColumn23.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxTotalChange);
			__卍Grid卍dropDownColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.onSelectChange);
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
			__卍Grid卍xWNumberColumn24.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoReferPriceText);
			// Grid's row-delete column uses onRowDelete, not doGridCombinationRowDeleted.
			__卍Grid卍rowDeleteColumn1.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.onRowDelete);
			MultAtypeSelect.Click += new EventHandler(action.doMultAtypeSelect);
			// Atype, TotalInmoney and AfterPreference all fall back to doDataChange.
			Atype.Change += new EventHandler(action.doDataChange);
			TotalInmoney.Change += new EventHandler(action.doDataChange);
			// Preference is the one edit in the TotalInmoney–Preference–AfterPreference group with
			// a dedicated handler.
			Preference.Change += new EventHandler(action.doPreferenceChange);
			AfterPreference.Change += new EventHandler(action.doDataChange);
			// btnAllDiscount's Click goes to doAllDiscount. ShowAllDiscount is fetched but has no
			// handler.
			btnAllDiscount.Click += new EventHandler(action.doAllDiscount);
			// doMultQueryPtype serves EnterPress with EnterPressEventArgs and Click with a plain
			// EventHandler, so it must accept both argument types.
			QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
			QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
			// btnLanvatoBalance routes its Click to doLanvatoBalance.
			btnLanvatoBalance.Click += new EventHandler(action.doLanvatoBalance);
			// auditBill and auditBillProcess go to two separate action methods, DoChechBill and
			// DoChechBillProcess.
			auditBill.Click += new EventHandler(action.DoChechBill);
			auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
			// acReport asks the action for its detail list through InitDetailList and for master
			// data through GetMasterData.
			acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
			acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			// __reportAction1 wires the same two report events as acReport, but to the
			// serial-specific handlers doGetSerialReportMasterData and
			// doInitSerialReportDetailList.
			__reportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
			__reportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
			// LoadSaleBill's Click goes to doOldBill rather than to a method named after the
			// button.
			LoadSaleBill.Click += new EventHandler(action.doOldBill);
			LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
			LoadDraft.Click += new EventHandler(action.doLoadDraft);
			// Both validation buttons call doVaildata.
			VaildataDraft.Click += new EventHandler(action.doVaildata);
			VaildataSave.Click += new EventHandler(action.doVaildata);
			// Both query buttons call doQueryAuditAtype.
			btnQueryAtype.Click += new EventHandler(action.doQueryAuditAtype);
			btnQueryTransferAtype.Click += new EventHandler(action.doQueryAuditAtype);
			// btnPerformance, Import and btnQueryBill are the last three controls wired, each to
			// its own action method.
			btnPerformance.Click += new EventHandler(action.doPerformance);
			Import.Click += new EventHandler(action.ImportData);
			btnQueryBill.Click += new EventHandler(action.doQueryBill);
		}
	}
}
