/*
 * Connects a form's named controls to typed fields and sends their events to the methods of a
 * WtGatherBillAction. InitializeAction first fetches each control by its string name through
 * GetControl. Most results go into internal fields; two hotkeys, the grid's columns and one report
 * action are kept only in locals. It then casts the form's Action and subscribes that object's
 * methods to events on the form itself, the header editors, the menu items, the grid and its
 * columns, the buttons and both report actions. Several controls share one handler, and many
 * fields get none here.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaClient.Vch;
namespace CarpaClient.Vch
{
    /// <summary>
    /// Each field gives typed access to one control. None has an initializer, so each stays null
    /// until InitializeAction assigns it, and anything that reads a field before then gets null.
    /// Internal visibility lets other types in the same assembly reach these controls directly.
    /// </summary>
    public class WtGatherBillForm : Form
	{

		#region default generated content
		// {{FORM_START

        internal Label lblTitle;
        /// <summary>
        /// None of the HiddenField fields from BillType through LanvatoBalance gets an event
        /// handler in this class. They are only looked up by name, and nothing here reads or writes
        /// their values.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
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
        internal HiddenField MultAtype;
        internal HiddenField isini;
        internal HiddenField lanvatoStr;
        internal HiddenField MultBrand;
        internal HiddenField LanvatoBalance;
        /// <summary>
        /// The four TextLabel fields and VipCardNote are looked up but never wired to an event
        /// here.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        internal Label VipCardNote;
        /// <summary>
        /// Tax and Discount each get their own Change handler, doChangeBillTax and
        /// doChangeBillDiscount. PriceType, declared next to them, gets none.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Tax;
        internal Galbenia.Windows.Controls.NumberEdit Discount;
        internal Galbenia.Windows.Controls.DropDownEdit PriceType;
        /// <summary>
        /// BillAssistant and pmDropDown are only looked up; the menu items that follow are what
        /// carry the Click handlers.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        /// <summary>
        /// Each of the fifteen MenuItem fields from PricetableBtn to DeleteIsQtyZero gets exactly
        /// one Click handler, and no two of them share the same action method.
        /// </summary>
        internal MenuItem PricetableBtn;
        internal MenuItem StockPriceInfo;
        internal MenuItem PriceAdjust;
        internal MenuItem ShowBalance;
        internal MenuItem ShowHeadDetail;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnImport;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem DeleteIsQtyZero;
        /// <summary>
        /// FlowPanelParent and FlowPanel are looked up but get no handlers in this class.
        /// </summary>
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        /// <summary>
        /// BillDate and BillCode share doDataChange with Department, the grid's Change event and
        /// TotalInmoney, five subscriptions in all. That handler therefore cannot assume which
        /// control raised it except through the sender argument.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        /// <summary>
        /// Subsite is wired to doStypeChange. Btype gets two handlers: its Change event goes to
        /// doBtypeChange and its SelectorSelected event goes to doBtypeSelectorSelected.
        /// </summary>
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        /// <summary>
        /// Denominated's Change event is bound to the same doBtypeChange method as Btype, so both
        /// editors run identical handling on change.
        /// </summary>
        internal XWSelectorEdit Denominated;
        /// <summary>
        /// Employee's Change goes to doEtypeChange, a handler it does not share with any other
        /// control.
        /// </summary>
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        /// <summary>
        /// Currency and ExchangeRate have separate Change handlers, CurrencyChange and RateChange.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        /// <summary>
        /// AlertDay is looked up only; no event of it is subscribed here.
        /// </summary>
        internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
        /// <summary>
        /// CompleteTotal and InvoiceMoney get no handlers. Only their N-prefixed counterparts have
        /// Change events wired, to doNCompleteTotalChange and doNInvoiceMoneyChange.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
        internal Galbenia.Windows.Controls.NumberEdit InvoiceMoney;
        internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
        internal Galbenia.Windows.Controls.NumberEdit NInvoiceMoney;
        /// <summary>
        /// entryCode reacts only to EnterPress, through DoEntryCodeEnter; its Change event is not
        /// subscribed.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit entryCode;
        /// <summary>
        /// Explain and Comment each get two handlers, one for Change and one for EnterPress, and
        /// neither pair is shared with the other editor.
        /// </summary>
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        /// <summary>
        /// ChargeOffTotal is only looked up, while NChargeOffTotal's Change event goes to
        /// ChangeChargeOffTotal.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        /// <summary>
        /// Atypeid1CanSelect, IfInvoice, pnlList and customPanel are looked up but not wired to any
        /// event in this class.
        /// </summary>
        internal XWSelectorEdit Atypeid1CanSelect;
        internal Galbenia.Windows.Controls.CheckBox IfInvoice;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// The grid field has six of its own events wired, seen through the DataGrid type. Its
        /// columns are not stored in fields; they are reached only through locals inside
        /// InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        /// <summary>
        /// SerialPanel and SerialPanelRun get no handlers here.
        /// </summary>
        internal ExpandablePageControl SerialPanel;
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        /// <summary>
        /// MultAtypeSelect has a Click handler, Atype a Change handler, and TotalInmoney joins the
        /// shared doDataChange.
        /// </summary>
        internal Galbenia.Windows.Controls.Button MultAtypeSelect;
        internal XWSelectorEdit Atype;
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        /// <summary>
        /// UserCodeOrFullName is only looked up. QueryFilter's EnterPress and QueryPtype's Click
        /// both go to doMultQueryPtype, which must be bindable to both EventHandler and
        /// EventHandler of EnterPressEventArgs.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        /// <summary>
        /// btnLanvatoBalance and auditBill each get one Click handler, doLanvatoBalance and
        /// DoChechBill.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnLanvatoBalance;
        internal Galbenia.Windows.Controls.Button auditBill;
        /// <summary>
        /// Neither XWPrintButton, btnPrint nor SerialPrint, has a handler subscribed here. The
        /// report events are wired on acReport and on the local report action instead.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal XWPrintButton SerialPrint;
        /// <summary>
        /// auditBillProcess goes to DoChechBillProcess, a different method from the one bound to
        /// auditBill.
        /// </summary>
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        /// <summary>
        /// SerialPrintNum is looked up only.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        /// <summary>
        /// LoadSendBill is bound to doOldBill, and LoadAuditBill and LoadDraft to their own load
        /// handlers, so none of these three shares a method.
        /// </summary>
        internal Galbenia.Windows.Controls.Button LoadSendBill;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        /// <summary>
        /// VaildataDraft and VaildataSave are both bound to doVaildata, so the handler receives the
        /// clicked button as sender and gets no other separate entry point for either.
        /// </summary>
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        /// <summary>
        /// btnQueryAtype and btnQueryTransferAtype likewise share one Click handler,
        /// doQueryAuditAtype.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        internal Galbenia.Windows.Controls.Button btnQueryTransferAtype;
        internal Galbenia.Windows.Controls.Button btnPerformance;
        /// <summary>
        /// btnClose gets no Click subscription here. Closing is handled through the form's Closing
        /// event further down.
        /// </summary>
        internal CloseButton btnClose;
        /// <summary>
        /// Import's Click goes to ImportData, a different method from doImport, which the btnImport
        /// menu item uses.
        /// </summary>
        internal Galbenia.Windows.Controls.Button Import;
        internal Galbenia.Windows.Controls.Button btnQueryBill;

		/// <summary>
		/// The attribute marks the method as non-user code, so with Just My Code enabled the
		/// debugger steps over it instead of into it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		override protected void InitializeAction() 
		{
			// The string literal is the only link between a field and its control. Renaming a
			// field leaves the lookup unchanged, and retargeting a field means editing the
			// literal. The generic argument fixes the static type the result is stored as.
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
			this.MultAtype = this.GetControl<HiddenField>("MultAtype");
			this.isini = this.GetControl<HiddenField>("isini");
			this.lanvatoStr = this.GetControl<HiddenField>("lanvatoStr");
			this.MultBrand = this.GetControl<HiddenField>("MultBrand");
			this.LanvatoBalance = this.GetControl<HiddenField>("LanvatoBalance");
			// This hotkey goes into a local because it is needed only to subscribe its Execute
			// event below. Once the method returns, nothing else in this class can reach it.
			Hotkey __hotkey1 = this.GetControl<Hotkey>("__hotkey1");
			this.Checke = this.GetControl<TextLabel>("Checke");
			this.UpdateE = this.GetControl<TextLabel>("UpdateE");
			this.Checker = this.GetControl<TextLabel>("Checker");
			this.Tallyer = this.GetControl<TextLabel>("Tallyer");
			this.VipCardNote = this.GetControl<Label>("VipCardNote");
			this.Tax = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
			this.Discount = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Discount");
			this.PriceType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
			this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
			this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
			this.PricetableBtn = this.GetControl<MenuItem>("PricetableBtn");
			this.StockPriceInfo = this.GetControl<MenuItem>("StockPriceInfo");
			this.PriceAdjust = this.GetControl<MenuItem>("PriceAdjust");
			this.ShowBalance = this.GetControl<MenuItem>("ShowBalance");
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
			this.FlowPanelParent = this.GetControl<VPanel>("FlowPanelParent");
			this.FlowPanel = this.GetControl<FlowPanel>("FlowPanel");
			this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
			this.Btype = this.GetControl<XWSelectorEdit>("Btype");
			this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
			this.Employee = this.GetControl<XWSelectorEdit>("Employee");
			this.Department = this.GetControl<XWSelectorEdit>("Department");
			this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			this.ExchangeRate = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
			this.AlertDay = this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
			this.CompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
			this.InvoiceMoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("InvoiceMoney");
			this.NCompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
			this.NInvoiceMoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NInvoiceMoney");
			this.entryCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
			this.Explain = this.GetControl<XWSelectorEdit>("Explain");
			this.Comment = this.GetControl<XWSelectorEdit>("Comment");
			this.ChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
			this.NChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
			this.Atypeid1CanSelect = this.GetControl<XWSelectorEdit>("Atypeid1CanSelect");
			this.IfInvoice = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IfInvoice");
			this.pnlList = this.GetControl<VPanel>("pnlList");
			this.customPanel = this.GetControl<VPanel>("customPanel");
			// The second hotkey is held in a local for the same reason and is later wired to
			// doCtrlShiftF2.
			Hotkey __hotkey2 = this.GetControl<Hotkey>("__hotkey2");
			// The grid is fetched before its columns, and its own events are subscribed separately
			// from theirs further down.
			this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// Each column is a local whose name literal is passed exactly as it stands. Column 1
			// later gets three handlers: ShortcutPress and DoubleClick both go to doViewOutSerial,
			// and GetDisplayText goes to doGetSNDisplayText.
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
			// The single text column is wired only on DoubleClick, to selectUnit.
			Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
			// Number columns 1 through 17 each get their own Change handler, and column 1 also
			// gets a DoubleClick handler. Number columns 2 and 3 on the selector side share
			// doPtypeChange, so one method serves both.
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
			// The dynamic column is the only one using the NotifyConfigEventHandler delegate, so
			// its handler must match that delegate's signature rather than EventHandler's.
			Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			// Number column 18 gets no Change handler, only GetDisplayText through
			// doNoReferPriceText.
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn18 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn18");
			// SerialPanel and its Run are fetched after the grid columns but are not wired to any
			// event.
			this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
			this.SerialPanelRun = this.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
			this.MultAtypeSelect = this.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
			this.Atype = this.GetControl<XWSelectorEdit>("Atype");
			this.TotalInmoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
			this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
			this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
			this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
			this.btnLanvatoBalance = this.GetControl<Galbenia.Windows.Controls.Button>("btnLanvatoBalance");
			this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.acReport = this.GetControl<ReportAction>("acReport");
			this.SerialPrint = this.GetControl<XWPrintButton>("SerialPrint");
			// This report action stays local, unlike acReport. Its GetMasterData and
			// InitDetailList events are wired to the serial-specific handlers, so the two reports
			// obtain data through separate methods.
			Galbenia.Windows.Controls.ReportAction __reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
			this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			this.SerialPrintNum = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
			this.LoadSendBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadSendBill");
			this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
			this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
			this.btnQueryTransferAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryTransferAtype");
			this.btnPerformance = this.GetControl<Galbenia.Windows.Controls.Button>("btnPerformance");
			this.btnClose = this.GetControl<CloseButton>("btnClose");
			this.Import = this.GetControl<Galbenia.Windows.Controls.Button>("Import");
			// After this lookup every field declared above holds a GetControl result. Each
			// subscription below dereferences one of them or a local, so a null lookup would
			// surface as a NullReferenceException at that line.
			this.btnQueryBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");

			//Add initiate code
			WtGatherBillAction action = (WtGatherBillAction)this.Action;

			// Action must already be a WtGatherBillAction when this runs. Any other type makes the
			// cast above throw, and a null Action makes this first handler binding throw. Each +=
			// adds a subscription, so running the method twice on one form makes every handler
			// fire twice per event. Each delegate is bound to the action object as it is now, so
			// replacing Action later does not redirect these events.
			this.Change += new EventHandler(action.doFormChange);
			// Closing carries a CancelEventArgs, whose Cancel flag doFormClose is able to set.
			this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
			// Loaded is subscribed here, so this method has to run before the form raises Loaded
			// for doFormClose's sibling doLoaded to be called.
			this.Loaded += new EventHandler(action.doLoaded);
			// The first hotkey is wired only to doGridFocus.
			__hotkey1.Execute += new EventHandler(action.doGridFocus);
			((Galbenia.Windows.Controls.EditBase)(this.Tax)).Change += new EventHandler(action.doChangeBillTax);
			((Galbenia.Windows.Controls.EditBase)(this.Discount)).Change += new EventHandler(action.doChangeBillDiscount);
			// Each menu item gets exactly one Click handler, and no method is reused among them.
			this.PricetableBtn.Click += new EventHandler(action.ShowPriceRule);
			this.StockPriceInfo.Click += new EventHandler(action.doPmPriceInfo);
			this.PriceAdjust.Click += new EventHandler(action.doPriceAdjust);
			this.ShowBalance.Click += new EventHandler(action.doShowBalance);
			this.ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
			this.modifyBill.Click += new EventHandler(action.doModiBill);
			this.RedWord.Click += new EventHandler(action.doRedWord);
			this.btnBillLog.Click += new EventHandler(action.dobtnBillLog);
			this.btnUpFile.Click += new EventHandler(action.DoUpFile);
			this.btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
			// The menu item btnImport uses doImport, which differs from the ImportData method
			// bound to the Import button later.
			this.btnImport.Click += new EventHandler(action.doImport);
			this.btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
			this.btnBillCustom.Click += new EventHandler(action.doBillCustom);
			this.btnSendMessage.Click += new EventHandler(action.doSendMessage);
			// DeleteIsQtyZero is the last menu item wired; the header editors' Change and
			// EnterPress subscriptions follow.
			this.DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
			((Galbenia.Windows.Controls.EditBase)(this.BillDate)).Change += new EventHandler(action.doDataChange);
			((Galbenia.Windows.Controls.EditBase)(this.BillCode)).Change += new EventHandler(action.doDataChange);
			((Galbenia.Windows.Controls.EditBase)(this.Subsite)).Change += new EventHandler(action.doStypeChange);
			((Galbenia.Windows.Controls.EditBase)(this.Btype)).Change += new EventHandler(action.doBtypeChange);
			((Galbenia.Windows.Controls.SelectorEdit)(this.Btype)).SelectorSelected += new EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
			((Galbenia.Windows.Controls.EditBase)(this.Denominated)).Change += new EventHandler(action.doBtypeChange);
			((Galbenia.Windows.Controls.EditBase)(this.Employee)).Change += new EventHandler(action.doEtypeChange);
			((Galbenia.Windows.Controls.EditBase)(this.Department)).Change += new EventHandler(action.doDataChange);
			((Galbenia.Windows.Controls.EditBase)(this.Currency)).Change += new EventHandler(action.CurrencyChange);
			((Galbenia.Windows.Controls.EditBase)(this.ExchangeRate)).Change += new EventHandler(action.RateChange);
			((Galbenia.Windows.Controls.EditBase)(this.NCompleteTotal)).Change += new EventHandler(action.doNCompleteTotalChange);
			((Galbenia.Windows.Controls.EditBase)(this.NInvoiceMoney)).Change += new EventHandler(action.doNInvoiceMoneyChange);
			((Galbenia.Windows.Controls.TextEditBase)(this.entryCode)).EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
			((Galbenia.Windows.Controls.EditBase)(this.Explain)).Change += new EventHandler(action.doExpDataChange);
			((Galbenia.Windows.Controls.TextEditBase)(this.Explain)).EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
			((Galbenia.Windows.Controls.EditBase)(this.Comment)).Change += new EventHandler(action.doComDataChange);
			((Galbenia.Windows.Controls.TextEditBase)(this.Comment)).EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
			((Galbenia.Windows.Controls.EditBase)(this.NChargeOffTotal)).Change += new EventHandler(action.ChangeChargeOffTotal);
			// Subscription order across different events does not affect when each handler runs.
			// Each event invokes only its own list, so this hotkey line sitting among the editor
			// wiring changes nothing.
			__hotkey2.Execute += new EventHandler(action.doCtrlShiftF2);
			((Galbenia.Windows.Controls.DataGrid)(this.Grid)).NewRecord += new EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
			((Galbenia.Windows.Controls.DataGrid)(this.Grid)).CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			((Galbenia.Windows.Controls.DataGrid)(this.Grid)).RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
			((Galbenia.Windows.Controls.DataGrid)(this.Grid)).Change += new EventHandler(action.doDataChange);
			((Galbenia.Windows.Controls.DataGrid)(this.Grid)).SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
			((Galbenia.Windows.Controls.DataGrid)(this.Grid)).SelectionChanged += new EventHandler(action.doLoadSerial);
			((Galbenia.Windows.Controls.SelectorColumn)(__卍Grid卍xWSelectorColumn1)).ShortcutPress += new EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
			((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWSelectorColumn1)).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
			((Galbenia.Windows.Controls.SelectorColumn)(__卍Grid卍xWSelectorColumn1)).DoubleClick += new EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWSelectorColumn2)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWSelectorColumn3)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWSelectorColumn4)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍textColumn1)).DoubleClick += new EventHandler(action.selectUnit);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn1)).DoubleClick += new EventHandler(action.doQtyDblClick);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn1)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn2)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn3)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn4)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn5)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSalePriceChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn6)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn7)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn8)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn9)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn10)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridNInvoiceMoneyChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn11)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doInvoiceQtyChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn12)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn13)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTotalChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn14)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn15)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn16)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxMoneyChange);
			((Galbenia.Windows.Controls.Column)(__卍Grid卍xWNumberColumn17)).Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNTaxTotalChange);
			// This is the only subscription in the method that uses a delegate type other than
			// EventHandler or its generic form.
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
			((Galbenia.Windows.Controls.TextColumnBase)(__卍Grid卍xWNumberColumn18)).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoReferPriceText);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.MultAtypeSelect)).Click += new EventHandler(action.doMultAtypeSelect);
			((Galbenia.Windows.Controls.EditBase)(this.Atype)).Change += new EventHandler(action.doAtypeChange);
			((Galbenia.Windows.Controls.EditBase)(this.TotalInmoney)).Change += new EventHandler(action.doDataChange);
			((Galbenia.Windows.Controls.TextEditBase)(this.QueryFilter)).EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.QueryPtype)).Click += new EventHandler(action.doMultQueryPtype);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnLanvatoBalance)).Click += new EventHandler(action.doLanvatoBalance);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.auditBill)).Click += new EventHandler(action.DoChechBill);
			// acReport gets InitDetailList and GetMasterData handlers here.
			this.acReport.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
			this.acReport.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			// The local report action gets its own GetMasterData and InitDetailList pair, distinct
			// from acReport's, so changing one report's data path leaves the other untouched.
			__reportAction1.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
			__reportAction1.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.auditBillProcess)).Click += new EventHandler(action.DoChechBillProcess);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.LoadSendBill)).Click += new EventHandler(action.doOldBill);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.LoadAuditBill)).Click += new EventHandler(action.doLoadAuditBill);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.LoadDraft)).Click += new EventHandler(action.doLoadDraft);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.VaildataDraft)).Click += new EventHandler(action.doVaildata);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.VaildataSave)).Click += new EventHandler(action.doVaildata);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnQueryAtype)).Click += new EventHandler(action.doQueryAuditAtype);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnQueryTransferAtype)).Click += new EventHandler(action.doQueryAuditAtype);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnPerformance)).Click += new EventHandler(action.doPerformance);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.Import)).Click += new EventHandler(action.ImportData);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnQueryBill)).Click += new EventHandler(action.doQueryBill);
		}

		// FORM_END}}
		#endregion
    }
}
