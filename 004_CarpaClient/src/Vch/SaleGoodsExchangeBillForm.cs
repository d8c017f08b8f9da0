/*
 * Binds a bill form's named controls to typed fields and sends their events to a
 * SaleGoodsExchangeBillAction, which holds all of the handling code. InitializeAction first looks
 * up each control by its string name through the base class's GetControl. Header controls, the two
 * grids and the buttons go into internal fields, while grid columns, hotkeys and one report action
 * stay in locals that exist only long enough to be wired. The method then casts the form's Action
 * and subscribes that object's methods to the events. GridIn and GridOut get mostly the same
 * handlers column by column, so a wiring change to one grid usually needs a matching change to the
 * other.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaServer.Proxy;
using System.Windows.Controls.Primitives;
namespace CarpaClient.Vch
{
	/// <summary>
	/// A Form subclass whose body holds only control references and their event wiring; every
	/// behavior runs in the action object's methods. The form therefore only works when its Action
	/// is a SaleGoodsExchangeBillAction, because InitializeAction casts to that type before any
	/// handler is attached.
	/// </summary>
	public class SaleGoodsExchangeBillForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// Every field here is null until InitializeAction assigns it. The string passed to
		/// GetControl, not the field's own name, decides which control is found, so renaming a
		/// field leaves the lookup unchanged, and renaming a control needs the string changed as
		/// well.
		/// </summary>
		internal Galbenia.Windows.Controls.Label lblTitle;
		/// <summary>
		/// The hidden fields from BillType through LanvatoBalance get no event subscriptions in
		/// this form. They are internal, so code in the same assembly can read or set them through
		/// the form, but nothing here reacts when they change.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField BillType;
		internal Galbenia.Windows.Controls.HiddenField DefaultQty;
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		internal Galbenia.Windows.Controls.HiddenField CheckIndex;
		internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
		internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
		internal Galbenia.Windows.Controls.HiddenField VipCardCode;
		internal Galbenia.Windows.Controls.HiddenField vipcardtypeid;
		internal Galbenia.Windows.Controls.HiddenField GridType;
		internal Galbenia.Windows.Controls.HiddenField PriceTrack;
		internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
		internal Galbenia.Windows.Controls.HiddenField Costing;
		internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
		internal Galbenia.Windows.Controls.HiddenField PrintOrder;
		internal Galbenia.Windows.Controls.HiddenField PrintDraft;
		internal Galbenia.Windows.Controls.HiddenField UserConfig;
		internal Galbenia.Windows.Controls.HiddenField hdnIfSaleBackSerialIn;
		internal Galbenia.Windows.Controls.HiddenField MultAtype;
		internal Galbenia.Windows.Controls.HiddenField isini;
		internal Galbenia.Windows.Controls.HiddenField lanvatoStr;
		internal Galbenia.Windows.Controls.HiddenField MultBrand;
		internal Galbenia.Windows.Controls.HiddenField LanvatoBalance;
		/// <summary>
		/// Checke, UpdateE, Checker and Tallyer are text labels that are fetched but not wired, the
		/// same as the hidden fields above.
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel Checke;
		internal Galbenia.Windows.Controls.TextLabel UpdateE;
		internal Galbenia.Windows.Controls.TextLabel Checker;
		internal Galbenia.Windows.Controls.TextLabel Tallyer;
		/// <summary>
		/// The bill-level Tax and Discount edits have their own Change handlers, doChangeBillTax
		/// and doChangeBillDiscount. These are separate from doTaxChange and doDiscountChange,
		/// which the grid columns use.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit Tax;
		internal Galbenia.Windows.Controls.NumberEdit Discount;
		/// <summary>
		/// PriceType, BillAssistant and pmDropDown are fetched but have no handler attached here.
		/// Each menu item declared after them has exactly one Click handler in the wiring below.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit PriceType;
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
		internal Galbenia.Windows.Controls.MenuItem PricetableBtn;
		internal Galbenia.Windows.Controls.MenuItem ShowBalance;
		internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
		internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
		internal Galbenia.Windows.Controls.MenuItem modifyBill;
		internal Galbenia.Windows.Controls.MenuItem RedWord;
		internal Galbenia.Windows.Controls.MenuItem btnBillLog;
		internal Galbenia.Windows.Controls.MenuItem btnUpFile;
		internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
		internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
		internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
		internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
		internal Galbenia.Windows.Controls.MenuItem RefreashAccountQty;
		/// <summary>
		/// The menu item RefreshVirtualStock is wired to an action method with the same name, so a
		/// search for that name finds both the field and the handler.
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem RefreshVirtualStock;
		internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
		/// <summary>
		/// FlowPanelParent and FlowPanel are containers by type and take no part in the event
		/// wiring.
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
		/// <summary>
		/// Of the header editors from BillDate to StockInDeadline, some share the catch-all
		/// doDataChange handler while others get a dedicated one. AlertDay gets none, so changing
		/// it raises no action call from this form.
		/// </summary>
		internal Galbenia.Windows.Controls.DateEdit BillDate;
		internal Galbenia.Windows.Controls.TextEdit BillCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		internal Galbenia.Windows.Controls.XWSelectorEdit StockIn;
		/// <summary>
		/// Currency and ExchangeRate each have a dedicated Change handler, CurrencyChange and
		/// RateChange, rather than the shared doDataChange.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit Currency;
		internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
		internal Galbenia.Windows.Controls.XWSelectorEdit StockOut;
		internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
		internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		/// <summary>
		/// Only the N-prefixed totals have Change handlers: NChargeOffTotal, NCompleteTotal and
		/// NInvoiceMoney. Their unprefixed partners ChargeOffTotal, CompleteTotal and InvoiceMoney
		/// are fetched but never wired.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
		internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
		internal Galbenia.Windows.Controls.CheckBox IfInvoice;
		/// <summary>
		/// entryCodeOut and entryCodeIn both send EnterPress to DoEntryCodeEnter, so any edit to
		/// that method changes the behavior of both editors at once.
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit entryCodeOut;
		internal Galbenia.Windows.Controls.TextEdit entryCodeIn;
		internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
		internal Galbenia.Windows.Controls.NumberEdit InvoiceMoney;
		internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
		internal Galbenia.Windows.Controls.NumberEdit NInvoiceMoney;
		internal Galbenia.Windows.Controls.DateLimitEdit warehouseoutday;
		internal Galbenia.Windows.Controls.TextEdit linkAddr;
		internal Galbenia.Windows.Controls.TextEdit linkMan;
		internal Galbenia.Windows.Controls.TextEdit linkTel;
		internal Galbenia.Windows.Controls.CheckBox IsNeedTransport;
		internal Galbenia.Windows.Controls.DateLimitEdit StockInDeadline;
		/// <summary>
		/// pnlList and customPanel are containers with no handlers in this form.
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel pnlList;
		internal Galbenia.Windows.Controls.VPanel customPanel;
		/// <summary>
		/// The two grids are FXGrid controls from this client's own control library, not from the
		/// Galbenia set used for everything else. Their columns are matched by the numeric suffix
		/// in each column's name, and that match decides which handler each column gets.
		/// </summary>
		internal CarpaClient.Controls.FXGrid GridIn;
		internal CarpaClient.Controls.FXGrid GridOut;
		/// <summary>
		/// SerialPanel and SerialPanelRun are fetched and kept as fields but have no events wired
		/// here.
		/// </summary>
		internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
		internal Galbenia.Windows.Controls.Run SerialPanelRun;
		internal Galbenia.Windows.Controls.Button MultAtypeSelect;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
		/// <summary>
		/// TotalInmoney, TotalExMoney and AfterPreference feed doDataChange, while Preference alone
		/// has its own handler, doPreferenceChange.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
		internal Galbenia.Windows.Controls.NumberEdit TotalExMoney;
		internal Galbenia.Windows.Controls.NumberEdit Preference;
		internal Galbenia.Windows.Controls.NumberEdit AfterPreference;
		internal Galbenia.Windows.Controls.Button btnInputMoney;
		/// <summary>
		/// GridSelect and UserCodeOrFullName have no handlers. QueryFilter's Enter key and
		/// QueryPtype's Click both call doMultQueryPtype, so both routes run the same query code.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit GridSelect;
		internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
		internal Galbenia.Windows.Controls.TextEdit QueryFilter;
		internal Galbenia.Windows.Controls.Button QueryPtype;
		internal Galbenia.Windows.Controls.Button btnLanvatoBalance;
		/// <summary>
		/// auditBill and auditBillProcess are wired to two separate action methods, DoChechBill and
		/// DoChechBillProcess, with those names spelled as shown.
		/// </summary>
		internal Galbenia.Windows.Controls.Button auditBill;
		internal Galbenia.Windows.Controls.Button auditBillProcess;
		/// <summary>
		/// btnPrint and SerialPrint are print buttons with no handlers of their own here. The
		/// report actions acReport and the local __reportAction1 carry the data-supplying events
		/// instead.
		/// </summary>
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction acReport;
		internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
		internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
		/// <summary>
		/// LoadBuyBill, LoadAuditBill and LoadDraft each have their own loader, and LoadBuyBill's
		/// handler is named doOldBill.
		/// </summary>
		internal Galbenia.Windows.Controls.Button LoadBuyBill;
		internal Galbenia.Windows.Controls.Button LoadAuditBill;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		/// <summary>
		/// VaildataDraft and VaildataSave share one handler, doVaildata. The names are spelled as
		/// shown and must match the control names exactly.
		/// </summary>
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button VaildataSave;
		internal Galbenia.Windows.Controls.Button btnQueryAtype;
		internal Galbenia.Windows.Controls.Button btnQueryTransferAtype;
		internal Galbenia.Windows.Controls.Button btnPerformance;
		internal Galbenia.Windows.Controls.Button Import;
		internal Galbenia.Windows.Controls.Button btnQueryBill;
		/// <summary>
		/// btnClose gets no Click handler here. Closing the form raises the form-level Closing
		/// event, which is wired to doFormClose.
		/// </summary>
		internal Galbenia.Windows.Controls.CloseButton btnClose;

		/// <summary>
		/// Does nothing, so all control fields are still null after construction. Code must wait
		/// until InitializeAction has run before reading any of them.
		/// </summary>
		public SaleGoodsExchangeBillForm()
		{
		}

		#region Init the components
		/// <summary>
		/// DebuggerNonUserCode makes the debugger treat this method as non-user code, so stepping
		/// with Just My Code enabled skips over it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// Each GetControl call names the control by string and states the expected control
			// type as its type argument. The field, the string and the type must be kept in step
			// whenever a control is renamed or its type changes.
			lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			this.DefaultQty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
			this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
			this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
			this.hdnMngSerial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
			this.VipCardCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardCode");
			this.vipcardtypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("vipcardtypeid");
			this.GridType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
			this.PriceTrack = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
			this.DoubleUnit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
			this.Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
			this.IfMultiCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
			this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
			this.hdnIfSaleBackSerialIn = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnIfSaleBackSerialIn");
			this.MultAtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
			this.isini = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
			this.lanvatoStr = base.GetControl<Galbenia.Windows.Controls.HiddenField>("lanvatoStr");
			this.MultBrand = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MultBrand");
			this.LanvatoBalance = base.GetControl<Galbenia.Windows.Controls.HiddenField>("LanvatoBalance");
			// The hotkeys are held only in locals, so no code outside this method can reach them
			// through the form. Each local must be fetched before the line that subscribes to its
			// Execute event.
			Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			Galbenia.Windows.Controls.Hotkey __hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
			Galbenia.Windows.Controls.Hotkey __hotkey3 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
			this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
			this.UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
			this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
			this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
			this.Tax = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
			this.Discount = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Discount");
			this.PriceType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
			this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			this.PricetableBtn = base.GetControl<Galbenia.Windows.Controls.MenuItem>("PricetableBtn");
			this.ShowBalance = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
			this.StockQtyInTime = base.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
			this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
			this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
			this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
			this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			this.RefreashAccountQty = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreashAccountQty");
			this.RefreshVirtualStock = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreshVirtualStock");
			this.DeleteIsQtyZero = base.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
			this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
			this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
			this.Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
			this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			this.StockIn = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
			this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
			this.StockOut = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
			this.AlertDay = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
			this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			this.ChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
			this.NChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
			this.Atypeid1CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
			this.IfInvoice = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IfInvoice");
			this.entryCodeOut = base.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCodeOut");
			this.entryCodeIn = base.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCodeIn");
			this.CompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
			this.InvoiceMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("InvoiceMoney");
			this.NCompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
			this.NInvoiceMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NInvoiceMoney");
			this.warehouseoutday = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("warehouseoutday");
			this.linkAddr = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkAddr");
			this.linkMan = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkMan");
			this.linkTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkTel");
			this.IsNeedTransport = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IsNeedTransport");
			this.StockInDeadline = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("StockInDeadline");
			this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
			this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
			// Hotkeys four and five are fetched among the header controls but wired in the grid
			// section below. Only their position before their subscriptions matters.
			Galbenia.Windows.Controls.Hotkey __hotkey4 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
			Galbenia.Windows.Controls.Hotkey __hotkey5 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
			// GridIn is fetched first, followed by its 33 column lookups. Each column's lookup
			// string embeds the grid name between marker characters, so GridIn's and GridOut's
			// columns with the same suffix are distinct controls.
			this.GridIn = base.GetControl<CarpaClient.Controls.FXGrid>("GridIn");
			// The local variable names repeat their lookup strings. Adding a column means adding
			// both a lookup here and, if the column needs behavior, a subscription in the wiring
			// section.
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn2");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn3");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn4");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn5");
			Galbenia.Windows.Controls.DateColumn __卍GridIn卍dateColumn1 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍GridIn卍dateColumn1");
			Galbenia.Windows.Controls.DateColumn __卍GridIn卍dateColumn2 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍GridIn卍dateColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn3");
			Galbenia.Windows.Controls.TextColumn __卍GridIn卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridIn卍textColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn4");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn5");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn6 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn6");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn7 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn7");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn8 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn8");
			// GridIn's extra selector columns are numbered 6 and 7, while GridOut's equivalents
			// are 7 and 8. The same selector number does not mean the same handler in the two
			// grids.
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn6 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn6");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridIn卍xWSelectorColumn7 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridIn卍xWSelectorColumn7");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn9 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn9");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn10 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn10");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn11 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn11");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn12 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn12");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn13 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn13");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn14 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn14");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn15 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn15");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn16 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn16");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn17 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn17");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn18 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn18");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn19 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn19");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn20 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn20");
			// The dropdown, dynamic and last number column close both grids' lookups in the same
			// order. Only the dropdown column's handler differs between the grids.
			Galbenia.Windows.Controls.DropDownColumn __卍GridIn卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍GridIn卍dropDownColumn1");
			Galbenia.Windows.Controls.XWDynamicColumn __卍GridIn卍xWDynamicColumn1 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍GridIn卍xWDynamicColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridIn卍xWNumberColumn21 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridIn卍xWNumberColumn21");
			// GridOut has 34 column lookups, one more than GridIn. Its extra selector column
			// shifts the numbering, so GridOut's selector 3 maps to a different handler than
			// GridIn's selector 3.
			this.GridOut = base.GetControl<CarpaClient.Controls.FXGrid>("GridOut");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn2");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn3");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn4");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn5");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn6 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn6");
			Galbenia.Windows.Controls.DateColumn __卍GridOut卍dateColumn1 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍GridOut卍dateColumn1");
			Galbenia.Windows.Controls.DateColumn __卍GridOut卍dateColumn2 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍GridOut卍dateColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn3");
			Galbenia.Windows.Controls.TextColumn __卍GridOut卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridOut卍textColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn4");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn5");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn6 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn6");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn7 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn7");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn8 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn8");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn7 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn7");
			Galbenia.Windows.Controls.XWSelectorColumn __卍GridOut卍xWSelectorColumn8 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridOut卍xWSelectorColumn8");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn9 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn9");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn10 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn10");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn11 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn11");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn12 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn12");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn13 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn13");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn14 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn14");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn15 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn15");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn16 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn16");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn17 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn17");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn18 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn18");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn19 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn19");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn20 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn20");
			Galbenia.Windows.Controls.DropDownColumn __卍GridOut卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍GridOut卍dropDownColumn1");
			Galbenia.Windows.Controls.XWDynamicColumn __卍GridOut卍xWDynamicColumn1 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍GridOut卍xWDynamicColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍GridOut卍xWNumberColumn21 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridOut卍xWNumberColumn21");
			// SerialPanel and the controls after it are form-level again, outside either grid's
			// column set.
			this.SerialPanel = base.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
			this.SerialPanelRun = base.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
			this.MultAtypeSelect = base.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
			this.Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
			this.TotalInmoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
			this.TotalExMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalExMoney");
			this.Preference = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Preference");
			this.AfterPreference = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference");
			this.btnInputMoney = base.GetControl<Galbenia.Windows.Controls.Button>("btnInputMoney");
			this.GridSelect = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("GridSelect");
			this.UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
			this.QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
			this.QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
			this.btnLanvatoBalance = base.GetControl<Galbenia.Windows.Controls.Button>("btnLanvatoBalance");
			this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
			this.SerialPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
			// __reportAction1 is a second report action kept only as a local. Its events are wired
			// below to the serial-report handlers, separately from acReport's handlers.
			Galbenia.Windows.Controls.ReportAction __reportAction1 = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
			this.SerialPrintNum = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
			this.LoadBuyBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadBuyBill");
			this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
			this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
			this.btnQueryTransferAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryTransferAtype");
			this.btnPerformance = base.GetControl<Galbenia.Windows.Controls.Button>("btnPerformance");
			this.Import = base.GetControl<Galbenia.Windows.Controls.Button>("Import");
			this.btnQueryBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
			this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

			// The cast requires Action to be a SaleGoodsExchangeBillAction, and a different type
			// throws here. Every handler wired below is an instance method on this one object, so
			// all events of this form share the action's state.
			SaleGoodsExchangeBillAction ownerAction = (SaleGoodsExchangeBillAction)(this.Action);
			// Form-level events come first. Closing uses CancelEventArgs, which carries a Cancel
			// flag the handler can set.
			this.Change += new System.EventHandler(ownerAction.doFormChange);
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(ownerAction.doFormClose);
			this.Loaded += new System.EventHandler(ownerAction.doLoaded);
			// Hotkeys one to three each call their own action method through Execute.
			__hotkey1.Execute += new System.EventHandler(ownerAction.doGridFocus);
			__hotkey2.Execute += new System.EventHandler(ownerAction.doPjtm);
			__hotkey3.Execute += new System.EventHandler(ownerAction.doChangeRowState);
			// The bill-level Tax and Discount Change handlers are dedicated ones, unlike most
			// header fields, which share doDataChange.
			this.Tax.Change += new System.EventHandler(ownerAction.doChangeBillTax);
			this.Discount.Change += new System.EventHandler(ownerAction.doChangeBillDiscount);
			// Each menu item has exactly one Click handler, and each goes to a different method.
			// The handler names do not always follow the item names, for example PricetableBtn
			// goes to ShowPriceRule1 and modifyBill goes to doModiBill.
			this.PricetableBtn.Click += new System.EventHandler(ownerAction.ShowPriceRule1);
			this.ShowBalance.Click += new System.EventHandler(ownerAction.doShowBalance);
			this.StockQtyInTime.Click += new System.EventHandler(ownerAction.doTwoStockQtyInTime);
			this.ShowHeadDetail.Click += new System.EventHandler(ownerAction.doShowHeadDetail);
			this.modifyBill.Click += new System.EventHandler(ownerAction.doModiBill);
			this.RedWord.Click += new System.EventHandler(ownerAction.doRedWord);
			this.btnBillLog.Click += new System.EventHandler(ownerAction.dobtnBillLog);
			this.btnUpFile.Click += new System.EventHandler(ownerAction.DoUpFile);
			this.btnPrintRecord.Click += new System.EventHandler(ownerAction.dobtnPrintRecord);
			this.btnAddPrintCount.Click += new System.EventHandler(ownerAction.doAddPrintCount);
			this.btnBillCustom.Click += new System.EventHandler(ownerAction.doBillCustom);
			this.btnSendMessage.Click += new System.EventHandler(ownerAction.doSendMessage);
			this.RefreashAccountQty.Click += new System.EventHandler(ownerAction.DoRefreashAccountQty);
			this.RefreshVirtualStock.Click += new System.EventHandler(ownerAction.RefreshVirtualStock);
			this.DeleteIsQtyZero.Click += new System.EventHandler(ownerAction.DoDeleteIsQtyZero);
			// BillDate and BillCode go to the shared doDataChange. Subsite, Btype, Denominated and
			// Employee each get a dedicated Change handler.
			this.BillDate.Change += new System.EventHandler(ownerAction.doDataChange);
			this.BillCode.Change += new System.EventHandler(ownerAction.doDataChange);
			this.Subsite.Change += new System.EventHandler(ownerAction.doStypeChange);
			this.Btype.Change += new System.EventHandler(ownerAction.doBtypeChange);
			// Btype is the only header selector wired to two events, Change and SelectorSelected.
			// The control decides the order in which they fire, not this method.
			this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(ownerAction.doBtypeSelectorSelected);
			this.Denominated.Change += new System.EventHandler(ownerAction.doDenominatedChange);
			this.Employee.Change += new System.EventHandler(ownerAction.doEtypeChange);
			// Department uses the shared doDataChange, although it sits between selectors that
			// have dedicated handlers.
			this.Department.Change += new System.EventHandler(ownerAction.doDataChange);
			// StockIn and StockOut get different handlers, doStockChangeCargoSpace and
			// doKtypeChange, even though both are selector edits of the same type.
			this.StockIn.Change += new System.EventHandler(ownerAction.doStockChangeCargoSpace);
			this.Currency.Change += new System.EventHandler(ownerAction.CurrencyChange);
			this.ExchangeRate.Change += new System.EventHandler(ownerAction.RateChange);
			this.StockOut.Change += new System.EventHandler(ownerAction.doKtypeChange);
			// Explain and Comment each get two separate handlers, one for Change and one for
			// EnterPress. Pressing Enter can therefore run code that editing alone does not.
			this.Explain.Change += new System.EventHandler(ownerAction.doExpDataChange);
			this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ownerAction.doExpEnterPress);
			this.Comment.Change += new System.EventHandler(ownerAction.doComDataChange);
			this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ownerAction.doComEnterPress);
			// Only NChargeOffTotal is wired. A change made to ChargeOffTotal does not reach
			// ChangeChargeOffTotal through this form.
			this.NChargeOffTotal.Change += new System.EventHandler(ownerAction.ChangeChargeOffTotal);
			// Both entry-code editors share DoEntryCodeEnter on EnterPress.
			this.entryCodeOut.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ownerAction.DoEntryCodeEnter);
			this.entryCodeIn.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ownerAction.DoEntryCodeEnter);
			// NCompleteTotal and NInvoiceMoney each have a dedicated Change handler, while their
			// unprefixed partners have none.
			this.NCompleteTotal.Change += new System.EventHandler(ownerAction.doNCompleteTotalChange);
			this.NInvoiceMoney.Change += new System.EventHandler(ownerAction.doNInvoiceMoneyChange);
			// warehouseoutday and StockInDeadline share doDataChange, and AlertDay is left
			// unwired.
			this.warehouseoutday.Change += new System.EventHandler(ownerAction.doDataChange);
			this.StockInDeadline.Change += new System.EventHandler(ownerAction.doDataChange);
			// Hotkeys four and five are subscribed here, ahead of the grid events, although they
			// are not grid controls.
			__hotkey4.Execute += new System.EventHandler(ownerAction.doCtrlShiftF2);
			__hotkey5.Execute += new System.EventHandler(ownerAction.doSelectGoodsNumber);
			// GridIn's grid-level events match GridOut's, with two differences. Only GridIn
			// subscribes RowDeleted, wired to onRowDelete, and only GridOut subscribes
			// CellRendering.
			this.GridIn.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(ownerAction.doNewRecord);
			this.GridIn.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(ownerAction.doGridCellBeginEdit);
			this.GridIn.RowDoubleClick += new System.EventHandler(ownerAction.doDisplayRowSerial);
			this.GridIn.SelectionBeforeChanged += new System.EventHandler(ownerAction.doSelectionBeforeChanged);
			// Both grids' Change events feed doDataChange, the same handler used by many header
			// editors. An edit in either grid therefore takes the same path as a header edit.
			this.GridIn.Change += new System.EventHandler(ownerAction.doDataChange);
			this.GridIn.SummaryChanged += new System.EventHandler(ownerAction.doSummaryChanged);
			// doLoadSerial runs on SelectionChanged and on GotFocus. It is called again each time
			// the grid regains focus, even if the selected row has not changed.
			this.GridIn.SelectionChanged += new System.EventHandler(ownerAction.doLoadSerial);
			this.GridIn.GotFocus += new System.EventHandler(ownerAction.doLoadSerial);
			this.GridIn.LeftCornerHeaderRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridLeftCornerHeaderRenderingEventArgs>(ownerAction.DoLeftCornerHeaderRendering);
			this.GridIn.RowDeleted += new System.EventHandler(ownerAction.onRowDelete);
			// Selector column 1 in both grids opens doViewOutSerial on both a shortcut key and a
			// double click. Its GetDisplayText handler, doGetSNDisplayText, supplies the cell text
			// shown for the column.
			__卍GridIn卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(ownerAction.doViewOutSerial);
			__卍GridIn卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(ownerAction.doViewOutSerial);
			__卍GridIn卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ownerAction.doGetSNDisplayText);
			// In GridIn, selector 2 feeds doGridStockChange, selectors 3 and 4 share
			// doPtypeChange, and selector 5 feeds doItemChangeForOnlyCargo.
			__卍GridIn卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doGridStockChange);
			__卍GridIn卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doPtypeChange);
			__卍GridIn卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doPtypeChange);
			__卍GridIn卍xWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doItemChangeForOnlyCargo);
			// GridIn's two date columns call doProduceDateOrValidDateEnter on Change. GridOut
			// instead calls it on LostFocus and gives each date column its own Change handler.
			__卍GridIn卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doProduceDateOrValidDateEnter);
			__卍GridIn卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doProduceDateOrValidDateEnter);
			// Number columns 1 to 3 map to doPriceChange, doDiscountPriceChange and
			// doTaxPriceChange in both grids.
			__卍GridIn卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doPriceChange);
			__卍GridIn卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doDiscountPriceChange);
			__卍GridIn卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doTaxPriceChange);
			// The text column's DoubleClick goes to selectUnit in both grids.
			__卍GridIn卍textColumn1.DoubleClick += new System.EventHandler(ownerAction.selectUnit);
			// GridIn's number column 4 has only a Change handler. GridOut's number column 4 also
			// has a DoubleClick handler, doQtyDblClick.
			__卍GridIn卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doMQtyChange);
			__卍GridIn卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doCurmSalePriceChange);
			// Number column 5 shares doCurmSalePriceChange on Change in both grids, but its
			// DoubleClick handler differs: doInSelectPrice here and doOutSelectPrice in GridOut.
			__卍GridIn卍xWNumberColumn5.DoubleClick += new System.EventHandler(ownerAction.doInSelectPrice);
			__卍GridIn卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNSaleTotalChange);
			__卍GridIn卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doQtyChange);
			// Number column 7 pairs doQtyChange on Change with InputBasicNumber on DoubleClick,
			// and both grids are wired identically.
			__卍GridIn卍xWNumberColumn7.DoubleClick += new System.EventHandler(ownerAction.InputBasicNumber);
			__卍GridIn卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNSalePriceChange);
			// GridIn's selector columns 6 and 7 share doSalesManChange. GridOut wires its
			// selectors 7 and 8 to that same handler.
			__卍GridIn卍xWSelectorColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doSalesManChange);
			__卍GridIn卍xWSelectorColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doSalesManChange);
			// Number columns 9 to 17 each map to the same handler in both grids, so a
			// column-numbering change must be applied to both grids together.
			__卍GridIn卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doUnitRateChange);
			__卍GridIn卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNQtyChange);
			__卍GridIn卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doDiscountChange);
			__卍GridIn卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doCompleteQtyChange);
			__卍GridIn卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doGridNInvoiceMoneyChange);
			__卍GridIn卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doInvoiceQtyChange);
			__卍GridIn卍xWNumberColumn15.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doCurmDiscountPriceChange);
			__卍GridIn卍xWNumberColumn16.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNTotalChange);
			__卍GridIn卍xWNumberColumn17.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doTaxChange);
			__卍GridIn卍xWNumberColumn18.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doCurmTaxPriceChange);
			// Number column 18's DoubleClick differs by grid: doInSelectCurmTaxPrice here and
			// doOutSelectCurmTaxPrice in GridOut.
			__卍GridIn卍xWNumberColumn18.DoubleClick += new System.EventHandler(ownerAction.doInSelectCurmTaxPrice);
			__卍GridIn卍xWNumberColumn19.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNTaxMoneyChange);
			__卍GridIn卍xWNumberColumn20.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNTaxTotalChange);
			// The dropdown column goes to onSelectChange in GridIn and onSelectChange2 in GridOut.
			// This is one of the few spots where the grids use different handlers for the same
			// event.
			__卍GridIn卍dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.onSelectChange);
			// The dynamic column subscribes BeforeNotifyConfig through NotifyConfigEventHandler,
			// not EventHandler, and both grids share the handler.
			__卍GridIn卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(ownerAction.SaleBillAction_BeforeNotifyConfig);
			// Number column 21 has only GetDisplayText, wired to doNoReferPriceText in both grids.
			// No Change handler is attached, so edits to it raise no action call from this form.
			__卍GridIn卍xWNumberColumn21.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ownerAction.doNoReferPriceText);
			// GridOut's grid-level wiring repeats GridIn's handlers, so the action methods here
			// must cope with being raised by either grid.
			this.GridOut.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(ownerAction.doNewRecord);
			this.GridOut.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(ownerAction.doGridCellBeginEdit);
			this.GridOut.RowDoubleClick += new System.EventHandler(ownerAction.doDisplayRowSerial);
			this.GridOut.SelectionBeforeChanged += new System.EventHandler(ownerAction.doSelectionBeforeChanged);
			this.GridOut.Change += new System.EventHandler(ownerAction.doDataChange);
			this.GridOut.SummaryChanged += new System.EventHandler(ownerAction.doSummaryChanged);
			this.GridOut.SelectionChanged += new System.EventHandler(ownerAction.doLoadSerial);
			this.GridOut.GotFocus += new System.EventHandler(ownerAction.doLoadSerial);
			// CellRendering is wired for GridOut only, so doCellRendering never runs for GridIn
			// cells.
			this.GridOut.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(ownerAction.doCellRendering);
			this.GridOut.LeftCornerHeaderRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridLeftCornerHeaderRenderingEventArgs>(ownerAction.DoLeftCornerHeaderRendering);
			__卍GridOut卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(ownerAction.doViewOutSerial);
			__卍GridOut卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(ownerAction.doViewOutSerial);
			__卍GridOut卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ownerAction.doGetSNDisplayText);
			// GridOut's selector 2 matches GridIn's. Selector 3 goes to doCargoInfoChange,
			// selectors 4 and 5 share doPtypeChange, and selector 6 goes to doItemChange, one
			// place later than GridIn's corresponding columns.
			__卍GridOut卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doGridStockChange);
			__卍GridOut卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doCargoInfoChange);
			__卍GridOut卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doPtypeChange);
			__卍GridOut卍xWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doPtypeChange);
			__卍GridOut卍xWSelectorColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doItemChange);
			// In GridOut, the first date column's Change goes to doProduceDateInfoChange and the
			// second's to doValidDateChange. Both call doProduceDateOrValidDateEnter when focus
			// leaves.
			__卍GridOut卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doProduceDateInfoChange);
			__卍GridOut卍dateColumn1.LostFocus += new System.EventHandler(ownerAction.doProduceDateOrValidDateEnter);
			__卍GridOut卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doValidDateChange);
			__卍GridOut卍dateColumn2.LostFocus += new System.EventHandler(ownerAction.doProduceDateOrValidDateEnter);
			// From number column 1 onward, GridOut's number-column wiring mirrors GridIn's, except
			// where the DoubleClick handlers for columns 4, 5 and 18 differ.
			__卍GridOut卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doPriceChange);
			__卍GridOut卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doDiscountPriceChange);
			__卍GridOut卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doTaxPriceChange);
			__卍GridOut卍textColumn1.DoubleClick += new System.EventHandler(ownerAction.selectUnit);
			// GridOut's number column 4 adds a DoubleClick handler, doQtyDblClick, ahead of its
			// Change handler. GridIn's number column 4 has no DoubleClick handler.
			__卍GridOut卍xWNumberColumn4.DoubleClick += new System.EventHandler(ownerAction.doQtyDblClick);
			__卍GridOut卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doMQtyChange);
			__卍GridOut卍xWNumberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doCurmSalePriceChange);
			__卍GridOut卍xWNumberColumn5.DoubleClick += new System.EventHandler(ownerAction.doOutSelectPrice);
			__卍GridOut卍xWNumberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNSaleTotalChange);
			__卍GridOut卍xWNumberColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doQtyChange);
			__卍GridOut卍xWNumberColumn7.DoubleClick += new System.EventHandler(ownerAction.InputBasicNumber);
			__卍GridOut卍xWNumberColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNSalePriceChange);
			// GridOut's selectors 7 and 8 share doSalesManChange, matching GridIn's selectors 6
			// and 7.
			__卍GridOut卍xWSelectorColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doSalesManChange);
			__卍GridOut卍xWSelectorColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doSalesManChange);
			__卍GridOut卍xWNumberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doUnitRateChange);
			__卍GridOut卍xWNumberColumn10.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNQtyChange);
			__卍GridOut卍xWNumberColumn11.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doDiscountChange);
			__卍GridOut卍xWNumberColumn12.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doCompleteQtyChange);
			__卍GridOut卍xWNumberColumn13.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doGridNInvoiceMoneyChange);
			__卍GridOut卍xWNumberColumn14.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doInvoiceQtyChange);
			__卍GridOut卍xWNumberColumn15.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doCurmDiscountPriceChange);
			__卍GridOut卍xWNumberColumn16.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNTotalChange);
			__卍GridOut卍xWNumberColumn17.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doTaxChange);
			__卍GridOut卍xWNumberColumn18.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doCurmTaxPriceChange);
			// In GridOut, number column 18's DoubleClick goes to doOutSelectCurmTaxPrice.
			__卍GridOut卍xWNumberColumn18.DoubleClick += new System.EventHandler(ownerAction.doOutSelectCurmTaxPrice);
			__卍GridOut卍xWNumberColumn19.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNTaxMoneyChange);
			__卍GridOut卍xWNumberColumn20.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.doNTaxTotalChange);
			// GridOut's dropdown column uses onSelectChange2 rather than GridIn's onSelectChange.
			__卍GridOut卍dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ownerAction.onSelectChange2);
			__卍GridOut卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(ownerAction.SaleBillAction_BeforeNotifyConfig);
			__卍GridOut卍xWNumberColumn21.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ownerAction.doNoReferPriceText);
			// MultAtypeSelect is the only button wired in this run of controls; the edits that
			// follow it are number and selector fields.
			this.MultAtypeSelect.Click += new System.EventHandler(ownerAction.doMultAtypeSelect);
			// Atype, TotalInmoney, TotalExMoney and AfterPreference all feed doDataChange.
			// Preference breaks the pattern and uses doPreferenceChange.
			this.Atype.Change += new System.EventHandler(ownerAction.doDataChange);
			this.TotalInmoney.Change += new System.EventHandler(ownerAction.doDataChange);
			this.TotalExMoney.Change += new System.EventHandler(ownerAction.doDataChange);
			this.Preference.Change += new System.EventHandler(ownerAction.doPreferenceChange);
			this.AfterPreference.Change += new System.EventHandler(ownerAction.doDataChange);
			// btnInputMoney's Click goes to doInputGetMoney.
			this.btnInputMoney.Click += new System.EventHandler(ownerAction.doInputGetMoney);
			// QueryFilter's EnterPress and QueryPtype's Click both call doMultQueryPtype with
			// different event argument types, so the method must accept both.
			this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ownerAction.doMultQueryPtype);
			this.QueryPtype.Click += new System.EventHandler(ownerAction.doMultQueryPtype);
			// btnLanvatoBalance is a button wired to doLanvatoBalance, while the LanvatoBalance
			// hidden field gets no handler.
			this.btnLanvatoBalance.Click += new System.EventHandler(ownerAction.doLanvatoBalance);
			// The two audit buttons are wired to separate methods.
			this.auditBill.Click += new System.EventHandler(ownerAction.DoChechBill);
			this.auditBillProcess.Click += new System.EventHandler(ownerAction.DoChechBillProcess);
			// acReport subscribes three report events: InitDetailList, InitDetailData and
			// GetMasterData.
			this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(ownerAction.doInitReportDetailList);
			this.acReport.InitDetailData += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailDataEventArgs>(ownerAction.doInitReportDetailData);
			this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(ownerAction.doGetReportMasterData);
			// __reportAction1 subscribes only GetMasterData and InitDetailList and has no
			// InitDetailData handler, unlike acReport.
			__reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(ownerAction.doGetSerialReportMasterData);
			__reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(ownerAction.doInitSerialReportDetailList);
			// The three load buttons each have their own handler, and LoadBuyBill's is doOldBill.
			this.LoadBuyBill.Click += new System.EventHandler(ownerAction.doOldBill);
			this.LoadAuditBill.Click += new System.EventHandler(ownerAction.doLoadAuditBill);
			this.LoadDraft.Click += new System.EventHandler(ownerAction.doLoadDraft);
			// Both validation buttons call doVaildata, so that method handles the draft path and
			// the save path alike.
			this.VaildataDraft.Click += new System.EventHandler(ownerAction.doVaildata);
			this.VaildataSave.Click += new System.EventHandler(ownerAction.doVaildata);
			// btnQueryAtype and btnQueryTransferAtype both call doQueryAuditAtype.
			this.btnQueryAtype.Click += new System.EventHandler(ownerAction.doQueryAuditAtype);
			this.btnQueryTransferAtype.Click += new System.EventHandler(ownerAction.doQueryAuditAtype);
			// The last three buttons, btnPerformance, Import and btnQueryBill, each have their own
			// handler. btnQueryBill is the final subscription in this method.
			this.btnPerformance.Click += new System.EventHandler(ownerAction.doPerformance);
			this.Import.Click += new System.EventHandler(ownerAction.ImportData);
			this.btnQueryBill.Click += new System.EventHandler(ownerAction.doQueryBill);
		}
		#endregion
	}
}
