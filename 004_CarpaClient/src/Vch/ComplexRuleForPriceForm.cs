/*
 * Binds a bill-style form's controls into fields: hidden bill fields, header labels, text and
 * selector editors, date and time ranges, four drop-downs, seven day checkboxes, three discount
 * toggles, a tab set of five grids with their editable columns, a print button with its report
 * action, and eight command buttons. Once every lookup is done, the ComplexRuleForPriceAction in
 * base.Action receives the form's Loaded event, editor and drop-down changes, column edits, the
 * report's master-data request and each button click. Several controls share one handler, which
 * can tell its sources apart only through sender or the event arguments.
 */
namespace CarpaClient.Vch
{
	using CarpaClient;
	using Galbenia.Windows.Controls;
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using CarpaServer.Proxy;



	/// <summary>
	/// Each field is filled by InitializeAction, so any code that reads these fields should run
	/// after it.
	/// </summary>
	public class ComplexRuleForPriceForm : Form
	{
	internal HiddenField BillType;
		internal Label lblTitle;
		internal HiddenField BillState;
		internal HiddenField BillID;
		internal HiddenField checke;
		internal TextLabel billstatename;
		internal TextLabel checknaner;
		internal TextLabel createdater;
		internal VPanel Toppanle;
		internal TextEdit UserCode;
		internal TextEdit Fullname;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit PriceTableSelect;
		internal DateEdit StartDate;
		internal DateEdit EndDate;
		internal TimeEdit StartTime;
		internal TimeEdit EndTime;
		internal DropDownEdit VipDrop;
		internal DropDownEdit KtypeDrop;
		internal DropDownEdit EmployeeDrop;
		internal DropDownEdit BtypeDrop;
		internal TextEdit Comment;
		internal CheckBox PriceDay1;
		internal CheckBox PriceDay2;
		internal CheckBox PriceDay3;
		internal CheckBox PriceDay4;
		internal CheckBox PriceDay5;
		internal CheckBox PriceDay6;
		internal CheckBox PriceDay7;
		internal HiddenField PriceDay;
		internal HiddenField Showpriceday;
		internal CheckBox VipCardActive;
		internal CheckBox BtypeDiscountActive;
		internal CheckBox DoubleDiscountActive;
		internal PageControl Grids;
		internal TabPage VipTab;
		internal XWGrid GridVipTab;
		internal TabPage KtypeTab;
		internal XWGrid GridKtypeTab;
		internal TabPage EmployeeTab;
		internal XWGrid GridEmployeeTab;
		internal TabPage BtypeTab;
		internal XWGrid GridBtypeTab;
		internal TabPage DealBtypeTab;
		internal XWGrid GridDealBtypeTab;
		internal HPanel rootpanle;
		internal XWPrintButton btnPrint;
		internal ReportAction printGrid;
		internal Button LoadPage;
		internal Button NewPage;
		internal Button SavePage;
		internal Button SaveNewPage;
		internal Button UpdatePage;
		internal Button DeletePage;
		internal Button PassPage;
		internal Button NotUsePage;
	protected override void InitializeAction() {
		// All lookups come first because the wiring at the end dereferences these fields and the
		// column locals.
		this.BillType = this.GetControl<HiddenField>("BillType");
		this.lblTitle = this.GetControl<Label>("lblTitle");
		this.BillState = this.GetControl<HiddenField>("BillState");
		this.BillID = this.GetControl<HiddenField>("BillID");
		this.checke = this.GetControl<HiddenField>("checke");
		this.billstatename = this.GetControl<TextLabel>("billstatename");
		this.checknaner = this.GetControl<TextLabel>("checknaner");
		this.createdater = this.GetControl<TextLabel>("createdater");
		this.Toppanle = this.GetControl<VPanel>("Toppanle");
		this.UserCode = this.GetControl<TextEdit>("UserCode");
		this.Fullname = this.GetControl<TextEdit>("Fullname");
		this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
		this.PriceTableSelect = this.GetControl<XWSelectorEdit>("PriceTableSelect");
		this.StartDate = this.GetControl<DateEdit>("StartDate");
		this.EndDate = this.GetControl<DateEdit>("EndDate");
		this.StartTime = this.GetControl<TimeEdit>("StartTime");
		this.EndTime = this.GetControl<TimeEdit>("EndTime");
		this.VipDrop = this.GetControl<DropDownEdit>("VipDrop");
		this.KtypeDrop = this.GetControl<DropDownEdit>("KtypeDrop");
		this.EmployeeDrop = this.GetControl<DropDownEdit>("EmployeeDrop");
		this.BtypeDrop = this.GetControl<DropDownEdit>("BtypeDrop");
		this.Comment = this.GetControl<TextEdit>("Comment");
		// The seven day checkboxes are bound one by one and later share a single change handler.
		this.PriceDay1 = this.GetControl<CheckBox>("PriceDay1");
		this.PriceDay2 = this.GetControl<CheckBox>("PriceDay2");
		this.PriceDay3 = this.GetControl<CheckBox>("PriceDay3");
		this.PriceDay4 = this.GetControl<CheckBox>("PriceDay4");
		this.PriceDay5 = this.GetControl<CheckBox>("PriceDay5");
		this.PriceDay6 = this.GetControl<CheckBox>("PriceDay6");
		this.PriceDay7 = this.GetControl<CheckBox>("PriceDay7");
		this.PriceDay = this.GetControl<HiddenField>("PriceDay");
		this.Showpriceday = this.GetControl<HiddenField>("Showpriceday");
		this.VipCardActive = this.GetControl<CheckBox>("VipCardActive");
		this.BtypeDiscountActive = this.GetControl<CheckBox>("BtypeDiscountActive");
		this.DoubleDiscountActive = this.GetControl<CheckBox>("DoubleDiscountActive");
		// Grids is the tab container. Each TabPage is looked up before its grid and that grid's
		// columns, and the columns are kept only as locals for wiring.
		this.Grids = this.GetControl<PageControl>("Grids");
		this.VipTab = this.GetControl<TabPage>("VipTab");
		this.GridVipTab = this.GetControl<XWGrid>("GridVipTab");
		// The drop-down column's key embeds GridVipTab, so it resolves to that grid's column only.
		var _dropDownColumn1 = this.GetControl<DropDownColumn>("__卍GridVipTab卍dropDownColumn1");
		this.KtypeTab = this.GetControl<TabPage>("KtypeTab");
		this.GridKtypeTab = this.GetControl<XWGrid>("GridKtypeTab");
		// The local names xWSelectorColumn1 and xWSelectorColumn2 repeat across four grids, and
		// the grid name inside each key keeps them apart. The C# locals are numbered 1 to 8 across
		// the grids instead.
		var _xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍GridKtypeTab卍xWSelectorColumn1");
		var _xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍GridKtypeTab卍xWSelectorColumn2");
		this.EmployeeTab = this.GetControl<TabPage>("EmployeeTab");
		this.GridEmployeeTab = this.GetControl<XWGrid>("GridEmployeeTab");
		// In this grid, GridEmployeeTab's xWSelectorColumn1 becomes local _xWSelectorColumn3, and
		// its xWSelectorColumn2 becomes _xWSelectorColumn4.
		var _xWSelectorColumn3 = this.GetControl<XWSelectorColumn>("__卍GridEmployeeTab卍xWSelectorColumn1");
		var _xWSelectorColumn4 = this.GetControl<XWSelectorColumn>("__卍GridEmployeeTab卍xWSelectorColumn2");
		this.BtypeTab = this.GetControl<TabPage>("BtypeTab");
		this.GridBtypeTab = this.GetControl<XWGrid>("GridBtypeTab");
		var _xWSelectorColumn5 = this.GetControl<XWSelectorColumn>("__卍GridBtypeTab卍xWSelectorColumn1");
		var _xWSelectorColumn6 = this.GetControl<XWSelectorColumn>("__卍GridBtypeTab卍xWSelectorColumn2");
		this.DealBtypeTab = this.GetControl<TabPage>("DealBtypeTab");
		this.GridDealBtypeTab = this.GetControl<XWGrid>("GridDealBtypeTab");
		var _xWSelectorColumn7 = this.GetControl<XWSelectorColumn>("__卍GridDealBtypeTab卍xWSelectorColumn1");
		var _xWSelectorColumn8 = this.GetControl<XWSelectorColumn>("__卍GridDealBtypeTab卍xWSelectorColumn2");
		this.rootpanle = this.GetControl<HPanel>("rootpanle");
		this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
		// printGrid's GetMasterData event is handled further down by PrintOnGetMasterData.
		this.printGrid = this.GetControl<ReportAction>("printGrid");
		// Each of the eight command buttons maps one-to-one onto an action method with the same
		// name as the button.
		this.LoadPage = this.GetControl<Button>("LoadPage");
		this.NewPage = this.GetControl<Button>("NewPage");
		this.SavePage = this.GetControl<Button>("SavePage");
		this.SaveNewPage = this.GetControl<Button>("SaveNewPage");
		this.UpdatePage = this.GetControl<Button>("UpdatePage");
		this.DeletePage = this.GetControl<Button>("DeletePage");
		this.PassPage = this.GetControl<Button>("PassPage");
		this.NotUsePage = this.GetControl<Button>("NotUsePage");
// If base.Action holds another type, the cast throws InvalidCastException before any handler is
// attached, and the form is left unwired.
ComplexRuleForPriceAction action = (ComplexRuleForPriceAction)base.Action;
// PageOnLoaded hangs off the form's own Loaded event, so it runs only for loads that happen after
// this subscription.
this.Loaded += new System.EventHandler(action.PageOnLoaded);
// Subsite reports edits through Change to StypeChange, while each of the four drop-downs gets its
// own Fit handler.
this.Subsite.Change += new System.EventHandler(action.StypeChange);
this.VipDrop.Change += new System.EventHandler(action.FitVip);
this.KtypeDrop.Change += new System.EventHandler(action.FitKtype);
this.EmployeeDrop.Change += new System.EventHandler(action.FitEmployee);
this.BtypeDrop.Change += new System.EventHandler(action.FitBtype);
// A change to any of PriceDay1 through PriceDay7, say PriceDay3, reaches the one PriceDaySum
// method, which has to work from sender or the checkboxes themselves to know which day changed.
PriceDay1.Change += new System.EventHandler(action.PriceDaySum);
PriceDay2.Change += new System.EventHandler(action.PriceDaySum);
PriceDay3.Change += new System.EventHandler(action.PriceDaySum);
PriceDay4.Change += new System.EventHandler(action.PriceDaySum);
PriceDay5.Change += new System.EventHandler(action.PriceDaySum);
PriceDay6.Change += new System.EventHandler(action.PriceDaySum);
PriceDay7.Change += new System.EventHandler(action.PriceDaySum);
// VipCardActive and BtypeDiscountActive each have a change handler of their own.
VipCardActive.Change += new System.EventHandler(action.VipCardActiveChange);
BtypeDiscountActive.Change += new System.EventHandler(action.BtypeDiscountActiveChange);
// The VIP grid's drop-down column uses vipcardChange, which is separate from the selector columns
// below.
_dropDownColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.vipcardChange);
// All eight selector columns from the four remaining grids share BTChange with one
// EventHandler<ColumnChangeEventArgs> signature, so the source grid and column can be known only
// from sender or the arguments.
_xWSelectorColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.BTChange);
_xWSelectorColumn2.Change += new System.EventHandler<ColumnChangeEventArgs>(action.BTChange);
_xWSelectorColumn3.Change += new System.EventHandler<ColumnChangeEventArgs>(action.BTChange);
_xWSelectorColumn4.Change += new System.EventHandler<ColumnChangeEventArgs>(action.BTChange);
_xWSelectorColumn5.Change += new System.EventHandler<ColumnChangeEventArgs>(action.BTChange);
_xWSelectorColumn6.Change += new System.EventHandler<ColumnChangeEventArgs>(action.BTChange);
_xWSelectorColumn7.Change += new System.EventHandler<ColumnChangeEventArgs>(action.BTChange);
_xWSelectorColumn8.Change += new System.EventHandler<ColumnChangeEventArgs>(action.BTChange);
// GetMasterData uses the generic handler with ReportGetMasterDataEventArgs, so
// PrintOnGetMasterData must accept that argument type.
this.printGrid.GetMasterData += new System.EventHandler<ReportGetMasterDataEventArgs>(action.PrintOnGetMasterData);
// Buttons subscribe with +=, so running InitializeAction twice would call these handlers twice per
// click.
this.LoadPage.Click += new System.EventHandler(action.LoadPage);
this.NewPage.Click += new System.EventHandler(action.NewPage);
this.SavePage.Click += new System.EventHandler(action.SavePage);
this.SaveNewPage.Click += new System.EventHandler(action.SaveNewPage);
this.UpdatePage.Click += new System.EventHandler(action.UpdatePage);
this.DeletePage.Click += new System.EventHandler(action.DeletePage);
this.PassPage.Click += new System.EventHandler(action.PassPage);
this.NotUsePage.Click += new System.EventHandler(action.NotUsePage);
		}
	}
}
