/*
 * Builds the edit form for one fixed-asset card. It fetches about sixty controls by name into
 * fields, spread over a base-info tab and an other-info tab holding a grid. It then hands their
 * events to FixedassetscardEditAction. Several controls share one handler, so a change in any of
 * them runs the same recalculation. The two grid selector columns are found by name but kept only
 * in locals. The hidden fields, labels, print controls and CloseButton are stored but not wired,
 * so they matter only to code that reads the fields.
 */
#pragma warning disable 109 //去除因为automation带来的warning
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base 
{
public class FixedassetscardEditForm : Galbenia.Windows.Controls.Form
{
	internal HiddenField cardid;
	internal HiddenField BasisType;
	internal HiddenField IfUsedByDepBillDraf;
	internal VPanel pPrint;
	internal PageControl pageControl;
	internal TabPage tbBaseInfo;
	internal VPanel baseinfo;
	internal TextEdit edUserCode;
	internal TextEdit edFullName;
	internal XWSelectorEdit stype;
	internal XWSelectorEdit stype1;
	internal XWSelectorEdit dtype;
	internal TextEdit edType;
	internal XWSelectorEdit categoryid;
	internal XWSelectorEdit locationid;
	internal XWSelectorEdit conditionid;
	internal DateEdit inaccountdate;
	internal XWSelectorEdit businesstypeid;
	internal NumberEdit total;
	internal DropDownEdit accurrency;
	internal NumberEdit rate;
	internal NumberEdit ftotal;
	internal NumberEdit deptotal;
	internal NumberEdit devalueready;
	internal NumberEdit netvalue;
	internal NumberEdit netsalvagerate;
	internal NumberEdit netsalvage;
	internal XWSelectorEdit Units;
	internal NumberEdit qty;
	internal DropDownEdit depreciationmean;
	internal NumberEdit duryear;
	internal NumberEdit durmonth;
	internal NumberEdit depreciationmonth;
	internal NumberEdit ExpectWork;
	internal NumberEdit FinishWork;
	internal TextEdit workunit;
	internal XWSelectorEdit assertatypeid;
	internal XWSelectorEdit depatypeid;
	internal XWSelectorEdit disatypeid;
	internal XWSelectorEdit devalueatypeid;
	internal TextEdit barcode;
	internal MemoEdit edComment;
	internal HPanel otinfo;
	internal TextEdit assetsstate;
	internal TextEdit assetsStatename;
	internal TextLabel efullname;
	internal TextLabel operationdate;
	internal TabPage otherBaseInfo;
	internal VPanel otherpanel;
	internal XWGrid grid;
	internal XWPrintButton print;
	internal HSpacer printPannel;
	internal Button btnOk;
	internal Button btnOkadd;
	internal Button btnadd;
	internal Button btnmodify;
	internal Button btndel;
	internal Button AddBill;
	internal Button DepBill;
	internal CloseButton closebtn;
	[System.Diagnostics.DebuggerNonUserCode]
	protected override void InitializeAction() {
		cardid = GetControl<HiddenField>("cardid");
		BasisType = GetControl<HiddenField>("BasisType");
		IfUsedByDepBillDraf = GetControl<HiddenField>("IfUsedByDepBillDraf");
		pPrint = GetControl<VPanel>("pPrint");
		pageControl = GetControl<PageControl>("pageControl");
		tbBaseInfo = GetControl<TabPage>("tbBaseInfo");
		baseinfo = GetControl<VPanel>("baseinfo");
		edUserCode = GetControl<TextEdit>("edUserCode");
		edFullName = GetControl<TextEdit>("edFullName");
		stype = GetControl<XWSelectorEdit>("stype");
		stype1 = GetControl<XWSelectorEdit>("stype1");
		dtype = GetControl<XWSelectorEdit>("dtype");
		edType = GetControl<TextEdit>("edType");
		categoryid = GetControl<XWSelectorEdit>("categoryid");
		locationid = GetControl<XWSelectorEdit>("locationid");
		conditionid = GetControl<XWSelectorEdit>("conditionid");
		inaccountdate = GetControl<DateEdit>("inaccountdate");
		businesstypeid = GetControl<XWSelectorEdit>("businesstypeid");
		total = GetControl<NumberEdit>("total");
		accurrency = GetControl<DropDownEdit>("accurrency");
		rate = GetControl<NumberEdit>("rate");
		ftotal = GetControl<NumberEdit>("ftotal");
		deptotal = GetControl<NumberEdit>("deptotal");
		devalueready = GetControl<NumberEdit>("devalueready");
		netvalue = GetControl<NumberEdit>("netvalue");
		netsalvagerate = GetControl<NumberEdit>("netsalvagerate");
		netsalvage = GetControl<NumberEdit>("netsalvage");
		Units = GetControl<XWSelectorEdit>("Units");
		qty = GetControl<NumberEdit>("qty");
		depreciationmean = GetControl<DropDownEdit>("depreciationmean");
		duryear = GetControl<NumberEdit>("duryear");
		durmonth = GetControl<NumberEdit>("durmonth");
		depreciationmonth = GetControl<NumberEdit>("depreciationmonth");
		ExpectWork = GetControl<NumberEdit>("ExpectWork");
		FinishWork = GetControl<NumberEdit>("FinishWork");
		workunit = GetControl<TextEdit>("workunit");
		assertatypeid = GetControl<XWSelectorEdit>("assertatypeid");
		depatypeid = GetControl<XWSelectorEdit>("depatypeid");
		disatypeid = GetControl<XWSelectorEdit>("disatypeid");
		devalueatypeid = GetControl<XWSelectorEdit>("devalueatypeid");
		barcode = GetControl<TextEdit>("barcode");
		edComment = GetControl<MemoEdit>("edComment");
		otinfo = GetControl<HPanel>("otinfo");
		assetsstate = GetControl<TextEdit>("assetsstate");
		assetsStatename = GetControl<TextEdit>("assetsStatename");
		efullname = GetControl<TextLabel>("efullname");
		operationdate = GetControl<TextLabel>("operationdate");
		otherBaseInfo = GetControl<TabPage>("otherBaseInfo");
		otherpanel = GetControl<VPanel>("otherpanel");
		grid = GetControl<XWGrid>("grid");
		// Grid columns are fetched as controls by their full generated names. Renaming a column in
		// the layout breaks this lookup, and its handlers would be lost.
		SelectorColumn __卍grid卍selectorColumn1 = GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
		SelectorColumn __卍grid卍selectorColumn2 = GetControl<SelectorColumn>("__卍grid卍selectorColumn2");
		print = GetControl<XWPrintButton>("print");
		printPannel = GetControl<HSpacer>("printPannel");
		btnOk = GetControl<Button>("btnOk");
		btnOkadd = GetControl<Button>("btnOkadd");
		btnadd = GetControl<Button>("btnadd");
		btnmodify = GetControl<Button>("btnmodify");
		btndel = GetControl<Button>("btndel");
		AddBill = GetControl<Button>("AddBill");
		DepBill = GetControl<Button>("DepBill");
		closebtn = GetControl<CloseButton>("closebtn");
		//wire action
		FixedassetscardEditAction action = (FixedassetscardEditAction)(this.Action);
		// The form-level Loaded event goes to doformloaded. It is the one handler here that is not
		// tied to a user action on a single control.
		this.Loaded += new EventHandler(action.doformloaded);
		// stype and stype1 share doClearByStype. A change to either runs the same clearing logic,
		// and anything that sets them apart must be decided inside the handler.
		stype.Change += new EventHandler(action.doClearByStype);
		stype1.Change += new EventHandler(action.doClearByStype);
		// categoryid has two handlers. SelectorInit (doSelect) fires with SelectorInitEventArgs to
		// prepare the selector, and Change (doCategoryChange) handles the chosen value.
		categoryid.SelectorInit += new EventHandler<SelectorInitEventArgs>(action.doSelect);
		categoryid.Change += new EventHandler(action.doCategoryChange);
		locationid.SelectorInit += new EventHandler<SelectorInitEventArgs>(action.doLocationSelete);
		conditionid.SelectorInit += new EventHandler<SelectorInitEventArgs>(action.doConditionSelect);
		businesstypeid.SelectorInit += new EventHandler<SelectorInitEventArgs>(action.doBusinessSelector);
		// total, deptotal and devalueready all feed doChangenetvalue (see also the lines below).
		// Editing any of the three triggers the same handler, which is named for netvalue.
		total.Change += new EventHandler(action.doChangenetvalue);
		// Currency, rate and ftotal each have their own handler (doChangeRate, dorateChange,
		// doChangeTotal). Unlike the net-value fields, each of these edits is handled separately.
		accurrency.Change += new EventHandler(action.doChangeRate);
		rate.Change += new EventHandler(action.dorateChange);
		ftotal.Change += new EventHandler(action.doChangeTotal);
		deptotal.Change += new EventHandler(action.doChangenetvalue);
		devalueready.Change += new EventHandler(action.doChangenetvalue);
		// netsalvagerate and netsalvage both go to doSalvage. Editing either the rate or the
		// amount runs the same handler.
		netsalvagerate.Change += new EventHandler(action.doSalvage);
		netsalvage.Change += new EventHandler(action.doSalvage);
		// doSelectUnits serves both the Units editor and the second grid selector column (below).
		// Changing it affects unit selection in both places.
		Units.SelectorInit += new EventHandler<SelectorInitEventArgs>(action.doSelectUnits);
		depreciationmean.Change += new EventHandler(action.doChangeDepreciationmean);
		// The first column's button click goes to doSelectLocationid. The second column has both
		// SelectorInit and ButtonClick, the latter handled by doSelectPtypeUnit.
		__卍grid卍selectorColumn1.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.doSelectLocationid);
		__卍grid卍selectorColumn2.SelectorInit += new EventHandler<SelectorInitEventArgs>(action.doSelectUnits);
		__卍grid卍selectorColumn2.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.doSelectPtypeUnit);
		// btnOk and btnOkadd share doOk. Any difference between save and save-then-add has to come
		// from inside doOk, for example from the sender.
		btnOk.Click += new EventHandler(action.doOk);
		btnOkadd.Click += new EventHandler(action.doOk);
		btnadd.Click += new EventHandler(action.doAdd);
		btnmodify.Click += new EventHandler(action.doModify);
		btndel.Click += new EventHandler(action.doDel);
		// AddBill and DepBill open related bill work through doCreateAddBill and doQueryDepbill.
		// closebtn gets no handler here.
		AddBill.Click += new EventHandler(action.doCreateAddBill);
		DepBill.Click += new EventHandler(action.doQueryDepbill);
	}
	public FixedassetscardEditForm() {
	}
}
}
