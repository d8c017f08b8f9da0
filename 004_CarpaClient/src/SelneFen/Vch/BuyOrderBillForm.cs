/*
 * Binds a bill-entry form's controls to handlers on its action object. InitializeAction runs in
 * two phases. First it fetches every control by a string key with GetControl and stores it in a
 * field, or in a local for hotkeys and grid columns. Then it casts the form's Action to
 * BuyOrderBillAction and subscribes that object's methods to events on the form, header editors,
 * menu items, hotkeys, the grid and its columns. All behaviour lives in the action object; this
 * class holds only control references and the wiring. Every subscription dereferences a reference
 * filled in the first phase, so lookups must come before wiring.
 */
using System; 
using System.ComponentModel; 
using Galbenia.Windows.Controls; 
using System.Windows; 
using System.Windows.Controls; 
using SelneFen.Controls;
using CarpaClient.Vch;

namespace SelneFen.Vch { 
/// <summary>
///采购订单表单
///</summary>
	public class BuyOrderBillForm:Form {

		/// <summary>
		/// The nineteen HiddenField references from here on get no event handler in
		/// InitializeAction. They are only filled from their keys, and internal access lets other
		/// types in this assembly read them through the form.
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
		internal Galbenia.Windows.Controls.HiddenField IFBuyOrderBuyPrice;
		internal Galbenia.Windows.Controls.HiddenField RequestBillID;
		internal Galbenia.Windows.Controls.HiddenField IfAudit;
		internal Galbenia.Windows.Controls.HiddenField AuaditValue;
		internal Galbenia.Windows.Controls.HiddenField MultAtype;
		/// <summary>
		/// Checke, Checker and Tallyer are three separate labels with no handlers. Checke and
		/// Checker differ by one letter and each has its own key, so edits must keep each field
		/// paired with its own key string.
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel Checke;
		internal Galbenia.Windows.Controls.TextLabel Checker;
		internal Galbenia.Windows.Controls.TextLabel Tallyer;
		/// <summary>
		/// Tax and Discount are form-level number editors, each with its own Change handler. They
		/// are separate from the doTaxChange and doDiscountChange handlers, which are wired to Grid
		/// number columns 11 and 8.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit Tax;
		internal Galbenia.Windows.Controls.NumberEdit Discount;
		/// <summary>
		/// PriceType is looked up but gets no subscription in InitializeAction.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit PriceType;
		/// <summary>
		/// BillAssistant and pmDropDown get no handler of their own.
		/// </summary>
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
		/// <summary>
		/// Each of the 25 MenuItem fields from here to DeleteIsQtyZero gets exactly one Click
		/// handler, and no two items share a handler. A change to one item's handler reaches only
		/// that item.
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;
		internal Galbenia.Windows.Controls.MenuItem StockPriceInfo;
		internal Galbenia.Windows.Controls.MenuItem ptypeDetail;
		internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
		internal Galbenia.Windows.Controls.MenuItem mbarPrint;
		internal Galbenia.Windows.Controls.MenuItem buypriceAnalysis;
		/// <summary>
		/// ImportBill and btnImport are different items with different handlers, doImportBill and
		/// doImport. Work meant for one does not reach the other.
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem ImportBill;
		internal Galbenia.Windows.Controls.MenuItem PriceAdjust;
		internal Galbenia.Windows.Controls.MenuItem VirtualKcXj;
		internal Galbenia.Windows.Controls.MenuItem VkInof;
		internal Galbenia.Windows.Controls.MenuItem HisSaleInof;
		internal Galbenia.Windows.Controls.MenuItem HistoryBj;
		internal Galbenia.Windows.Controls.MenuItem HistoryOrder;
		internal Galbenia.Windows.Controls.MenuItem PreSettle;
		internal Galbenia.Windows.Controls.MenuItem modifyBill;
		internal Galbenia.Windows.Controls.MenuItem RedWord;
		internal Galbenia.Windows.Controls.MenuItem btnExplain;
		internal Galbenia.Windows.Controls.MenuItem btnUpFile;
		internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
		internal Galbenia.Windows.Controls.MenuItem btnImport;
		internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
		internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
		internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
		/// <summary>
		/// The handler wired to this item is also named RefreshVirtualStock, on BuyOrderBillAction.
		/// The two are distinct members of different classes, so the shared name causes no clash.
		/// </summary>
		internal Galbenia.Windows.Controls.MenuItem RefreshVirtualStock;
		internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
		/// <summary>
		/// Layout containers; neither panel has a subscription here.
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
		/// <summary>
		/// BillDate, BillCode, Department, ReachDate and Tel.Change all feed the shared
		/// doDataChange handler, which Grid.Change also uses. That one method therefore runs for
		/// edits in any of them, and changing it affects every one of these controls.
		/// </summary>
		internal Galbenia.Windows.Controls.DateEdit BillDate;
		internal Galbenia.Windows.Controls.TextEdit BillCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		/// <summary>
		/// Btype and Denominated are distinct selectors that both route Change to doBtypeChange.
		/// Only Btype also raises SelectorSelected, to doBtypeSelectorSelected.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		/// <summary>
		/// Stock's Change goes to doKtypeChange. This is separate from grid selector column 1,
		/// whose Change goes to doGridStockChange.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
		/// <summary>
		/// Currency and ExchangeRate have separate handlers, CurrencyChange and RateChange, so each
		/// fires only for its own editor.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit Currency;
		internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
		internal Galbenia.Windows.Controls.DateEdit ReachDate;
		/// <summary>
		/// WayBillcode, GoodsNumber and PackWay get no handler. The GoodsNumber editor itself is
		/// unsubscribed; doGoodsNumberChange is wired to grid textColumn1 instead.
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit WayBillcode;
		internal Galbenia.Windows.Controls.XWSelectorEdit Tel;
		internal Galbenia.Windows.Controls.TextEdit GoodsNumber;
		/// <summary>
		/// entryCode has only an EnterPress subscription, to DoEntryCodeEnter. Typing into it calls
		/// no handler wired here until Enter is pressed.
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit entryCode;
		internal Galbenia.Windows.Controls.TextEdit PackWay;
		/// <summary>
		/// Explain and Comment each have a Change handler and an EnterPress handler, and the two
		/// pairs are separate: doExpDataChange/doExpEnterPress and doComDataChange/doComEnterPress.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		/// <summary>
		/// FlowPanel1 and the five total labels after it get no handlers here.
		/// </summary>
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel1;
		internal Galbenia.Windows.Controls.TextLabel ystotal;
		internal Galbenia.Windows.Controls.TextLabel yftotal;
		internal Galbenia.Windows.Controls.TextLabel yustotal;
		internal Galbenia.Windows.Controls.TextLabel yuftotal;
		internal Galbenia.Windows.Controls.TextLabel ysyftotal;
		/// <summary>
		/// pnlList and customPanel are held without subscriptions.
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel pnlList;
		internal Galbenia.Windows.Controls.VPanel customPanel;
		/// <summary>
		/// Grid is declared as CarpaClient.Controls.FXGrid rather than a Galbenia type. It is looked up
		/// by the name "Grid", and that name is also the middle part of every column key.
		/// </summary>
		internal CarpaClient.Controls.FXGrid Grid;
		/// <summary>
		/// The MultAtypeSelect button and the Atype selector are wired to doMultAtypeSelect and
		/// doAtypeChange. The MultAtype hidden field is a different control with no handler.
		/// </summary>
		internal Galbenia.Windows.Controls.Button MultAtypeSelect;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
		/// <summary>
		/// Of preTotal, syspreTotal, NTotalInmoney and TotalInmoney, only preTotal has a handler,
		/// DoPerTotalChange. The other three are held without subscriptions.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit preTotal;
		internal Galbenia.Windows.Controls.NumberEdit syspreTotal;
		internal Galbenia.Windows.Controls.NumberEdit NTotalInmoney;
		internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
		/// <summary>
		/// UserCodeOrFullName gets no handler. QueryFilter's EnterPress and QueryPtype's Click both
		/// call doMultQueryPtype.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
		internal Galbenia.Windows.Controls.TextEdit QueryFilter;
		internal Galbenia.Windows.Controls.Button QueryPtype;
		/// <summary>
		/// stopdetails and freestopdetails have separate Click handlers, doStopDetails and
		/// doFreeStopDetails.
		/// </summary>
		internal Galbenia.Windows.Controls.Button stopdetails;
		internal Galbenia.Windows.Controls.Button freestopdetails;
		/// <summary>
		/// auditBill goes to DoChechBill and auditBillProcess to DoChechBillProcess. The handler
		/// names are spelled that way on BuyOrderBillAction.
		/// </summary>
		internal Galbenia.Windows.Controls.Button auditBill;
		internal Galbenia.Windows.Controls.Button auditBillProcess;
		/// <summary>
		/// btnPrint gets no subscription. acReport gets two: GetMasterData and InitDetailList.
		/// </summary>
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction acReport;
		/// <summary>
		/// Each of the four Load buttons has its own handler. LoadDraft calls doLoadOrder, which is
		/// not the doLoadDraftBill method that hotkey 7 calls.
		/// </summary>
		internal Galbenia.Windows.Controls.Button LoadSaleOrderDraft;
		internal Galbenia.Windows.Controls.Button LoadRequestBill;
		internal Galbenia.Windows.Controls.Button LoadQuoteAskBill;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		/// <summary>
		/// VaildataDraft is wired to doVaildata; the key, field and handler use that spelling.
		/// </summary>
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button btnQueryBill;
		/// <summary>
		/// btnClose gets no handler here. Form-level closing is handled through the Closing
		/// subscription to doFormClose.
		/// </summary>
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		/// <summary>
		/// The method has no branches: it does lookups, then subscriptions. Each += adds a
		/// subscription rather than replacing one. If the method ran a second time on the same
		/// form, every handler would be attached twice and fire twice per event.
		/// </summary>
		protected override void InitializeAction() {
			// Each key string equals the field name, and the generic argument equals the field's
			// declared type. Renaming a control means changing the field, the key and every
			// subscription that uses it.
			BillType=GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			DefaultQty=GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
			BillNumberId=GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			CheckIndex=GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
			hdnGridReadOnly=GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
			hdnMngSerial=GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
			GridType=GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
			PriceTrack=GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
			DoubleUnit=GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
			Costing=GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
			IfMultiCode=GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
			PrintOrder=GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			PrintDraft=GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			UserConfig=GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
			IFBuyOrderBuyPrice=GetControl<Galbenia.Windows.Controls.HiddenField>("IFBuyOrderBuyPrice");
			RequestBillID=GetControl<Galbenia.Windows.Controls.HiddenField>("RequestBillID");
			IfAudit=GetControl<Galbenia.Windows.Controls.HiddenField>("IfAudit");
			AuaditValue=GetControl<Galbenia.Windows.Controls.HiddenField>("AuaditValue");
			MultAtype=GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
			Checke=GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
			Checker=GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
			Tallyer=GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
			Tax=GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
			Discount=GetControl<Galbenia.Windows.Controls.NumberEdit>("Discount");
			PriceType=GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
			BillAssistant=GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			pmDropDown=GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			StockQtyInTime=GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
			StockPriceInfo=GetControl<Galbenia.Windows.Controls.MenuItem>("StockPriceInfo");
			ptypeDetail=GetControl<Galbenia.Windows.Controls.MenuItem>("ptypeDetail");
			ShowHeadDetail=GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			mbarPrint=GetControl<Galbenia.Windows.Controls.MenuItem>("mbarPrint");
			buypriceAnalysis=GetControl<Galbenia.Windows.Controls.MenuItem>("buypriceAnalysis");
			ImportBill=GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
			PriceAdjust=GetControl<Galbenia.Windows.Controls.MenuItem>("PriceAdjust");
			VirtualKcXj=GetControl<Galbenia.Windows.Controls.MenuItem>("VirtualKcXj");
			VkInof=GetControl<Galbenia.Windows.Controls.MenuItem>("VkInof");
			HisSaleInof=GetControl<Galbenia.Windows.Controls.MenuItem>("HisSaleInof");
			HistoryBj=GetControl<Galbenia.Windows.Controls.MenuItem>("HistoryBj");
			HistoryOrder=GetControl<Galbenia.Windows.Controls.MenuItem>("HistoryOrder");
			PreSettle=GetControl<Galbenia.Windows.Controls.MenuItem>("PreSettle");
			modifyBill=GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
			RedWord=GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
			btnExplain=GetControl<Galbenia.Windows.Controls.MenuItem>("btnExplain");
			btnUpFile=GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			btnPrintRecord=GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			btnImport=GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
			btnAddPrintCount=GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			btnBillCustom=GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			btnSendMessage=GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			RefreshVirtualStock=GetControl<Galbenia.Windows.Controls.MenuItem>("RefreshVirtualStock");
			DeleteIsQtyZero=GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
			FlowPanelParent=GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
			FlowPanel=GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			BillDate=GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			BillCode=GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			Subsite=GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			Btype=GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
			Denominated=GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
			Employee=GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			Department=GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			Stock=GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
			Currency=GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			ExchangeRate=GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
			ReachDate=GetControl<Galbenia.Windows.Controls.DateEdit>("ReachDate");
			WayBillcode=GetControl<Galbenia.Windows.Controls.TextEdit>("WayBillcode");
			Tel=GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Tel");
			GoodsNumber=GetControl<Galbenia.Windows.Controls.TextEdit>("GoodsNumber");
			entryCode=GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
			PackWay=GetControl<Galbenia.Windows.Controls.TextEdit>("PackWay");
			Explain=GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			Comment=GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			FlowPanel1=GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel1");
			ystotal=GetControl<Galbenia.Windows.Controls.TextLabel>("ystotal");
			yftotal=GetControl<Galbenia.Windows.Controls.TextLabel>("yftotal");
			yustotal=GetControl<Galbenia.Windows.Controls.TextLabel>("yustotal");
			yuftotal=GetControl<Galbenia.Windows.Controls.TextLabel>("yuftotal");
			ysyftotal=GetControl<Galbenia.Windows.Controls.TextLabel>("ysyftotal");
			pnlList=GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
			customPanel=GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
			// The 18 hotkeys are kept only as locals, __hotkey1 to __hotkey18. They are used for
			// the Execute subscriptions below, and after this method returns no field of the form
			// refers to them.
			Galbenia.Windows.Controls.Hotkey __hotkey1=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			Galbenia.Windows.Controls.Hotkey __hotkey2=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
			Galbenia.Windows.Controls.Hotkey __hotkey3=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
			Galbenia.Windows.Controls.Hotkey __hotkey4=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
			Galbenia.Windows.Controls.Hotkey __hotkey5=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
			Galbenia.Windows.Controls.Hotkey __hotkey6=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
			Galbenia.Windows.Controls.Hotkey __hotkey7=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey7");
			Galbenia.Windows.Controls.Hotkey __hotkey8=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey8");
			Galbenia.Windows.Controls.Hotkey __hotkey9=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey9");
			Galbenia.Windows.Controls.Hotkey __hotkey10=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey10");
			Galbenia.Windows.Controls.Hotkey __hotkey11=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey11");
			Galbenia.Windows.Controls.Hotkey __hotkey12=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey12");
			Galbenia.Windows.Controls.Hotkey __hotkey13=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey13");
			Galbenia.Windows.Controls.Hotkey __hotkey14=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey14");
			Galbenia.Windows.Controls.Hotkey __hotkey15=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey15");
			Galbenia.Windows.Controls.Hotkey __hotkey16=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey16");
			Galbenia.Windows.Controls.Hotkey __hotkey17=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey17");
			Galbenia.Windows.Controls.Hotkey __hotkey18=GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey18");
			// Grid is fetched as FXGrid. Its events below still take Galbenia argument types such
			// as DataGridNewRecordEventArgs.
			Grid=GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// Each column's key and its local variable name are the same string. For example,
			// __卍Grid卍xWSelectorColumn1 is both the key and the name of the first selector column.
			// The three selector columns are wired to doGridStockChange, doCargoInfoChange and
			// doItemChange in that order.
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1=GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2=GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
			Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3=GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
			// textColumn1 gets a Change handler, and textColumn2 gets only DoubleClick. The two
			// date columns share a LostFocus handler but have different Change handlers.
			Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1=GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
			Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1=GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
			Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2=GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
			Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn2=GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn2");
			// The number columns are told apart only by the digit at the end of their keys, 1 to
			// 18. The subscriptions further down are the only link from a number to its handlers.
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn7=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn8=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn9=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn10=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn10");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn11=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn11");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn12=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn12");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn13=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn13");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn14=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn14");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn15=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn15");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn16=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn16");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn17=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn17");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn18=GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn18");
			// The drop-down column and the dynamic column finish the grid lookups. The dynamic
			// column's event uses its own delegate type, NotifyConfigEventHandler.
			Galbenia.Windows.Controls.DropDownColumn __卍Grid卍dropDownColumn1=GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
			Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1=GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			// Lookups resume for the controls declared after Grid, in the same order as their
			// field declarations.
			MultAtypeSelect=GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
			Atype=GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
			preTotal=GetControl<Galbenia.Windows.Controls.NumberEdit>("preTotal");
			syspreTotal=GetControl<Galbenia.Windows.Controls.NumberEdit>("syspreTotal");
			NTotalInmoney=GetControl<Galbenia.Windows.Controls.NumberEdit>("NTotalInmoney");
			TotalInmoney=GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
			UserCodeOrFullName=GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
			QueryFilter=GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
			QueryPtype=GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
			stopdetails=GetControl<Galbenia.Windows.Controls.Button>("stopdetails");
			freestopdetails=GetControl<Galbenia.Windows.Controls.Button>("freestopdetails");
			auditBill=GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			auditBillProcess=GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			btnPrint=GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			acReport=GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
			LoadSaleOrderDraft=GetControl<Galbenia.Windows.Controls.Button>("LoadSaleOrderDraft");
			LoadRequestBill=GetControl<Galbenia.Windows.Controls.Button>("LoadRequestBill");
			LoadQuoteAskBill=GetControl<Galbenia.Windows.Controls.Button>("LoadQuoteAskBill");
			LoadDraft=GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			VaildataDraft=GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			btnQueryBill=GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
			btnClose=GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
// The cast requires the form's Action to be a BuyOrderBillAction; any other type throws
// InvalidCastException here, before any handler is attached. Every subscription below binds to
// this one instance, so all event state is held by that object.
BuyOrderBillAction ActionContext=(BuyOrderBillAction)Action;
			// Form-level events. Closing takes CancelEventArgs, whose Cancel flag is the standard
			// way for a handler to ask that the close not proceed.
			Change+=new System.EventHandler(ActionContext.doFormChange);
			Closing+=new System.EventHandler<System.ComponentModel.CancelEventArgs>(ActionContext.doFormClose);
			Loaded+=new System.EventHandler(ActionContext.doFormLoaded);
			// Tax and Discount are subscribed here, using the fields filled at the top of the
			// method.
			Tax.Change+=new System.EventHandler(ActionContext.doChangeBillTax);
			Discount.Change+=new System.EventHandler(ActionContext.doChangeBillDiscount);
			// The menu-item block, in the same order as the field declarations, with one Click
			// handler per item.
			StockQtyInTime.Click+=new System.EventHandler(ActionContext.doStockQtyInTime);
			StockPriceInfo.Click+=new System.EventHandler(ActionContext.doPmPriceInfo);
			ptypeDetail.Click+=new System.EventHandler(ActionContext.DoPtypeDetailClick);
			ShowHeadDetail.Click+=new System.EventHandler(ActionContext.doShowHeadDetail);
			mbarPrint.Click+=new System.EventHandler(ActionContext.doMulBarPrint);
			buypriceAnalysis.Click+=new System.EventHandler(ActionContext.doBuyPriceAnalysis);
			ImportBill.Click+=new System.EventHandler(ActionContext.doImportBill);
			PriceAdjust.Click+=new System.EventHandler(ActionContext.doPriceAdjust);
			VirtualKcXj.Click+=new System.EventHandler(ActionContext.doHistoryKcXj);
			VkInof.Click+=new System.EventHandler(ActionContext.doShowVkInfo);
			HisSaleInof.Click+=new System.EventHandler(ActionContext.doShowHisSaleInfo);
			HistoryBj.Click+=new System.EventHandler(ActionContext.doHistoryBj);
			HistoryOrder.Click+=new System.EventHandler(ActionContext.doHistoryOrder);
			PreSettle.Click+=new System.EventHandler(ActionContext.doPreSettle);
			modifyBill.Click+=new System.EventHandler(ActionContext.doModiBill);
			RedWord.Click+=new System.EventHandler(ActionContext.doRedWord);
			btnExplain.Click+=new System.EventHandler(ActionContext.doBtnExplain);
			btnUpFile.Click+=new System.EventHandler(ActionContext.DoUpFile);
			btnPrintRecord.Click+=new System.EventHandler(ActionContext.dobtnPrintRecord);
			btnImport.Click+=new System.EventHandler(ActionContext.doImport);
			btnAddPrintCount.Click+=new System.EventHandler(ActionContext.doAddPrintCount);
			btnBillCustom.Click+=new System.EventHandler(ActionContext.doBillCustom);
			btnSendMessage.Click+=new System.EventHandler(ActionContext.doSendMessage);
			RefreshVirtualStock.Click+=new System.EventHandler(ActionContext.RefreshVirtualStock);
			DeleteIsQtyZero.Click+=new System.EventHandler(ActionContext.DoDeleteIsQtyZero);
			// BillDate and BillCode share doDataChange, as do Department, ReachDate, Tel.Change
			// and Grid.Change further down.
			BillDate.Change+=new System.EventHandler(ActionContext.doDataChange);
			BillCode.Change+=new System.EventHandler(ActionContext.doDataChange);
			// Subsite's Change goes to a handler named doStypeChange, which no other control uses.
			Subsite.Change+=new System.EventHandler(ActionContext.doStypeChange);
			// Btype subscribes twice, once for Change and once for SelectorSelected. Denominated
			// reuses the same Change handler on the next line but not the SelectorSelected one.
			Btype.Change+=new System.EventHandler(ActionContext.doBtypeChange);
			Btype.SelectorSelected+=new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(ActionContext.doBtypeSelectorSelected);
			Denominated.Change+=new System.EventHandler(ActionContext.doBtypeChange);
			Employee.Change+=new System.EventHandler(ActionContext.doEtypeChange);
			Department.Change+=new System.EventHandler(ActionContext.doDataChange);
			Stock.Change+=new System.EventHandler(ActionContext.doKtypeChange);
			// Each handler here receives only its own editor's events; currency and rate edits are
			// not routed to doDataChange.
			Currency.Change+=new System.EventHandler(ActionContext.CurrencyChange);
			ExchangeRate.Change+=new System.EventHandler(ActionContext.RateChange);
			ReachDate.Change+=new System.EventHandler(ActionContext.doDataChange);
			// Tel has two handlers: Enter goes to doCarriageUnitEnterPress, and edits go to the
			// shared doDataChange.
			Tel.EnterPress+=new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ActionContext.doCarriageUnitEnterPress);
			Tel.Change+=new System.EventHandler(ActionContext.doDataChange);
			// entryCode reacts only to Enter.
			entryCode.EnterPress+=new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ActionContext.DoEntryCodeEnter);
			// Explain's handlers; Comment's matching pair follows, bound to different methods.
			Explain.Change+=new System.EventHandler(ActionContext.doExpDataChange);
			Explain.EnterPress+=new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ActionContext.doExpEnterPress);
			Comment.Change+=new System.EventHandler(ActionContext.doComDataChange);
			Comment.EnterPress+=new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ActionContext.doComEnterPress);
			// Hotkeys 1 to 18 each get one Execute handler. Hotkeys 2 and 8 both call doPjtm, so
			// either key runs the same method.
			__hotkey1.Execute+=new System.EventHandler(ActionContext.doSsFocus);
			__hotkey2.Execute+=new System.EventHandler(ActionContext.doPjtm);
			__hotkey3.Execute+=new System.EventHandler(ActionContext.doTmdh);
			__hotkey4.Execute+=new System.EventHandler(ActionContext.doVipCardInput);
			__hotkey5.Execute+=new System.EventHandler(ActionContext.doGridFocus);
			// Hotkey 6 calls doSaveDraft and hotkey 7 calls doLoadDraftBill. Neither is the
			// handler of the LoadDraft button, which is doLoadOrder.
			__hotkey6.Execute+=new System.EventHandler(ActionContext.doSaveDraft);
			__hotkey7.Execute+=new System.EventHandler(ActionContext.doLoadDraftBill);
			__hotkey8.Execute+=new System.EventHandler(ActionContext.doPjtm);
			__hotkey9.Execute+=new System.EventHandler(ActionContext.doChangeRowState);
			__hotkey10.Execute+=new System.EventHandler(ActionContext.doBdMl);
			__hotkey11.Execute+=new System.EventHandler(ActionContext.doXyed);
			__hotkey12.Execute+=new System.EventHandler(ActionContext.doJgtz);
			__hotkey13.Execute+=new System.EventHandler(ActionContext.doTmhd);
			__hotkey14.Execute+=new System.EventHandler(ActionContext.doKcfb);
			__hotkey15.Execute+=new System.EventHandler(ActionContext.doTmdy);
			__hotkey16.Execute+=new System.EventHandler(ActionContext.doKlFocus);
			__hotkey17.Execute+=new System.EventHandler(ActionContext.doSelPrice);
			__hotkey18.Execute+=new System.EventHandler(ActionContext.doLsxsqk);
			// Grid row events: NewRecord, CellRendering and CellBeginEdit each take their own
			// argument type. RowDeleting carries DataGridRowDeletingEventArgs and goes to
			// DoRowDeleting, a different method from doRowDeleted, which receives plain
			// RowDeleted.
			Grid.NewRecord+=new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(ActionContext.doNewRecord);
			Grid.CellRendering+=new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(ActionContext.doRendering);
			Grid.CellBeginEdit+=new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(ActionContext.doGridCellBeginEdit);
			Grid.RowDeleted+=new System.EventHandler(ActionContext.doRowDeleted);
			Grid.RowDoubleClick+=new System.EventHandler(ActionContext.doDisplayRowSerial);
			// Grid.Change joins the shared doDataChange handler used by the header editors.
			Grid.Change+=new System.EventHandler(ActionContext.doDataChange);
			// SelectionBeforeChanged goes to doSelectionBeforeChanged.
			Grid.SelectionBeforeChanged+=new System.EventHandler(ActionContext.doSelectionBeforeChanged);
			Grid.RowDeleting+=new System.EventHandler<Galbenia.Windows.Controls.DataGridRowDeletingEventArgs>(ActionContext.DoRowDeleting);
			// Per-column handlers begin here. Each selector column has one Change handler.
			__卍Grid卍xWSelectorColumn1.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doGridStockChange);
			__卍Grid卍xWSelectorColumn2.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doCargoInfoChange);
			__卍Grid卍xWSelectorColumn3.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doItemChange);
			__卍Grid卍textColumn1.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doGoodsNumberChange);
			// dateColumn1 and dateColumn2 both send LostFocus to doProduceDateOrValidDateEnter,
			// while their Change events go to separate handlers, doProduceDateInfoChange and
			// doValidDateChange.
			__卍Grid卍dateColumn1.LostFocus+=new System.EventHandler(ActionContext.doProduceDateOrValidDateEnter);
			__卍Grid卍dateColumn1.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doProduceDateInfoChange);
			__卍Grid卍dateColumn2.LostFocus+=new System.EventHandler(ActionContext.doProduceDateOrValidDateEnter);
			__卍Grid卍dateColumn2.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doValidDateChange);
			// textColumn2 has only a DoubleClick handler, selectUnit, and no Change handler.
			__卍Grid卍textColumn2.DoubleClick+=new System.EventHandler(ActionContext.selectUnit);
			// Number column 1 has only a Change handler, doMQtyChange.
			__卍Grid卍xWNumberColumn1.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doMQtyChange);
			// Number column 2 has three subscriptions: DoubleClick to doSelectPrice,
			// GetDisplayText and Change.
			__卍Grid卍xWNumberColumn2.DoubleClick+=new System.EventHandler(ActionContext.doSelectPrice);
			// doNoCostDisplayText is the GetDisplayText handler for twelve number columns: 2, 3,
			// 5, 9, 10, 12, 13, 14, 15, 16, 17 and 18. Any change to it alters the shown text of
			// all of them.
			__卍Grid卍xWNumberColumn2.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			__卍Grid卍xWNumberColumn2.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doCurmSalePriceChange);
			__卍Grid卍xWNumberColumn3.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			__卍Grid卍xWNumberColumn3.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doNSaleTotalChange);
			// Number column 4 has a Change handler, doQtyChange, and a DoubleClick handler,
			// InputBasicNumber.
			__卍Grid卍xWNumberColumn4.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doQtyChange);
			__卍Grid卍xWNumberColumn4.DoubleClick+=new System.EventHandler(ActionContext.InputBasicNumber);
			__卍Grid卍xWNumberColumn5.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			__卍Grid卍xWNumberColumn5.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doNSalePriceChange);
			// Number columns 6, 7 and 8 have only Change handlers and no GetDisplayText hook, so
			// doNoCostDisplayText does not touch their text.
			__卍Grid卍xWNumberColumn6.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doUnitRateChange);
			__卍Grid卍xWNumberColumn7.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doNQtyChange);
			__卍Grid卍xWNumberColumn8.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doDiscountChange);
			__卍Grid卍xWNumberColumn9.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			__卍Grid卍xWNumberColumn9.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doCurmDiscountPriceChange);
			__卍Grid卍xWNumberColumn10.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			__卍Grid卍xWNumberColumn10.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doNTotalChange);
			// Number column 11 is also Change-only, through doTaxChange.
			__卍Grid卍xWNumberColumn11.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doTaxChange);
			__卍Grid卍xWNumberColumn12.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			// Number column 12 has three subscriptions, like column 2. Its DoubleClick goes to
			// doSelectCurmTaxPriceByBuyBills.
			__卍Grid卍xWNumberColumn12.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doCurmTaxPriceChange);
			__卍Grid卍xWNumberColumn12.DoubleClick+=new System.EventHandler(ActionContext.doSelectCurmTaxPriceByBuyBills);
			__卍Grid卍xWNumberColumn13.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			__卍Grid卍xWNumberColumn13.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doNTaxMoneyChange);
			__卍Grid卍xWNumberColumn14.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			__卍Grid卍xWNumberColumn14.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.doNTaxTotalChange);
			__卍Grid卍xWNumberColumn15.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			// Number columns 15 to 18 have only the shared display-text handler and no
			// column-level Change handler.
			__卍Grid卍xWNumberColumn16.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			__卍Grid卍xWNumberColumn17.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			__卍Grid卍xWNumberColumn18.GetDisplayText+=new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(ActionContext.doNoCostDisplayText);
			// The drop-down column's Change goes to onSelectChange.
			__卍Grid卍dropDownColumn1.Change+=new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ActionContext.onSelectChange);
			// The dynamic column uses the NotifyConfigEventHandler delegate instead of
			// EventHandler<T>. Its handler is named SaleBillAction_BeforeNotifyConfig on
			// BuyOrderBillAction.
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig+=new Galbenia.Windows.Controls.NotifyConfigEventHandler(ActionContext.SaleBillAction_BeforeNotifyConfig);
			// MultAtypeSelect and Atype are wired here.
			MultAtypeSelect.Click+=new System.EventHandler(ActionContext.doMultAtypeSelect);
			Atype.Change+=new System.EventHandler(ActionContext.doAtypeChange);
			// preTotal's Change goes to DoPerTotalChange, a handler no other control uses.
			preTotal.Change+=new System.EventHandler(ActionContext.DoPerTotalChange);
			// doMultQueryPtype is bound both to EventHandler<EnterPressEventArgs> and to plain
			// EventHandler. By C# delegate rules, its second parameter must therefore accept a
			// plain EventArgs. Its sender is either QueryFilter or QueryPtype.
			QueryFilter.EnterPress+=new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ActionContext.doMultQueryPtype);
			QueryPtype.Click+=new System.EventHandler(ActionContext.doMultQueryPtype);
			// The stop-detail buttons have separate handlers.
			stopdetails.Click+=new System.EventHandler(ActionContext.doStopDetails);
			freestopdetails.Click+=new System.EventHandler(ActionContext.doFreeStopDetails);
			// The audit buttons are wired to DoChechBill and DoChechBillProcess.
			auditBill.Click+=new System.EventHandler(ActionContext.DoChechBill);
			auditBillProcess.Click+=new System.EventHandler(ActionContext.DoChechBillProcess);
			// acReport gets master data through doGetReportMasterData and its detail list through
			// doInitReportDetailList, each with its own argument type.
			acReport.GetMasterData+=new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(ActionContext.doGetReportMasterData);
			acReport.InitDetailList+=new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(ActionContext.doInitReportDetailList);
			// Each of the four load buttons gets its own Click handler.
			LoadSaleOrderDraft.Click+=new System.EventHandler(ActionContext.doLoadSaleOrder);
			LoadRequestBill.Click+=new System.EventHandler(ActionContext.LoadRequestBill);
			LoadQuoteAskBill.Click+=new System.EventHandler(ActionContext.doLoadAskBillOrder);
			LoadDraft.Click+=new System.EventHandler(ActionContext.doLoadOrder);
			// VaildataDraft and btnQueryBill are the last subscriptions. No further wiring happens
			// after this line.
			VaildataDraft.Click+=new System.EventHandler(ActionContext.doVaildata);
			btnQueryBill.Click+=new System.EventHandler(ActionContext.doQueryBill);
 		} 
	} 
} 
