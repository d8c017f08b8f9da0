/*
 * Binds the controls of a price entry screen to fields and routes their events to a
 * PriceBaseDataAction: hidden fields, header selectors and drop-downs, four checkboxes, an
 * editable grid and command buttons. Grid columns are fetched by generated names and held only in
 * locals, because they are needed just long enough to attach their change and click handlers. All
 * editing, pricing and saving logic lives in the action; this method only wires it. Fields must be
 * assigned before the subscriptions, since each += reads the field.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Base
{
	public class PriceBaseDataForm : Form
	{
		internal HiddenField  BillID;
		internal HiddenField  BillType;
		internal HiddenField  State;
		internal HiddenField  Checke;
		internal Label  lblTitle;
		internal VPanel  Vheard;
		internal XWSelectorEdit  PriceBaseCode;
		internal XWSelectorEdit  PriceBaseName;
		internal DropDownEdit  Currency;
		internal XWSelectorEdit  Subsite;
		internal Image  ShowSubsite;
		internal DropDownEdit  billtype;
		internal XWSelectorEdit  Explain;
		internal XWSelectorEdit  Comment;
		internal HPanel  HCheckBox;
		internal CheckBox  MakeFreePrice;
		internal CheckBox  MakeUnitPrice;
		internal CheckBox  MakeDiscountPrice;
		internal CheckBox  MakeTaxPrice;
		internal XWGrid  grid;
		internal XWPrintButton  btnPrint;
		internal ReportAction  tReport;
		internal HPanel  contr;
		internal Button  btnNew;
		internal Button  btnLoad;
		internal Button  btnSave;
		internal Button  btnEdit;
		internal Button  btnDelete;
		internal Button  btnCheck;
		internal Button  btnInvalid;
		internal Button  btnImport;

		/// <summary>
		/// Marked DebuggerNonUserCode so the debugger steps over this wiring instead of stopping in
		/// it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.BillID = this.GetControl<HiddenField>("BillID");
			this.BillType = this.GetControl<HiddenField>("BillType");
			this.State = this.GetControl<HiddenField>("State");
			this.Checke = this.GetControl<HiddenField>("Checke");
			this.lblTitle = this.GetControl<Label>("lblTitle");
			this.Vheard = this.GetControl<VPanel>("Vheard");
			this.PriceBaseCode = this.GetControl<XWSelectorEdit>("PriceBaseCode");
			this.PriceBaseName = this.GetControl<XWSelectorEdit>("PriceBaseName");
			this.Currency = this.GetControl<DropDownEdit>("Currency");
			this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
			this.ShowSubsite = this.GetControl<Image>("ShowSubsite");
			this.billtype = this.GetControl<DropDownEdit>("billtype");
			this.Explain = this.GetControl<XWSelectorEdit>("Explain");
			this.Comment = this.GetControl<XWSelectorEdit>("Comment");
			this.HCheckBox = this.GetControl<HPanel>("HCheckBox");
			this.MakeFreePrice = this.GetControl<CheckBox>("MakeFreePrice");
			this.MakeUnitPrice = this.GetControl<CheckBox>("MakeUnitPrice");
			this.MakeDiscountPrice = this.GetControl<CheckBox>("MakeDiscountPrice");
			this.MakeTaxPrice = this.GetControl<CheckBox>("MakeTaxPrice");
			this.grid = this.GetControl<XWGrid>("grid");
			// The grid's columns are looked up by their generated names and bound to locals named
			// after what they hold, so the wiring below reads by meaning. These strings must match
			// the column names exactly, because they are the only link between each local and its
			// column.
			XWSelectorColumn  resID = this.GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			XWSelectorColumn  unitID = this.GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			XWSelectorColumn  freeItem = this.GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn3");
			TextColumn  unit = this.GetControl<TextColumn>("__卍grid卍textColumn1");
			XWNumberColumn  currprice = this.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
			XWNumberColumn  discount = this.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn2");
			XWNumberColumn  discountprice = this.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn3");
			XWNumberColumn  tax = this.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn4");
			XWNumberColumn  taxprice = this.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn5");
			// The row-delete column's click goes to onRowDelete further down, which is a separate
			// handler from the grid-level SelectedRowDeleting handler griddelete.
			RowDeleteColumn  __g_RowDeleteColumn11 = this.GetControl<RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.tReport = this.GetControl<ReportAction>("tReport");
			this.contr = this.GetControl<HPanel>("contr");
			this.btnNew = this.GetControl<Button>("btnNew");
			this.btnLoad = this.GetControl<Button>("btnLoad");
			this.btnSave = this.GetControl<Button>("btnSave");
			this.btnEdit = this.GetControl<Button>("btnEdit");
			this.btnDelete = this.GetControl<Button>("btnDelete");
			this.btnCheck = this.GetControl<Button>("btnCheck");
			this.btnInvalid = this.GetControl<Button>("btnInvalid");
			this.btnImport = this.GetControl<Button>("btnImport");

			PriceBaseDataAction act = (PriceBaseDataAction)this.Action;
			// Besides the controls, the form's own Closing event goes to the action, and Explain
			// and Comment react to Enter through separate handlers.
			this.Closing						+= act.doClosePage;
			this.ShowSubsite.Click				+= act.showStype;
			this.Explain.EnterPress				+= act.doExpEnterPress;
			this.Comment.EnterPress				+= act.doComEnterPress;
			// Each of the four checkboxes has its own change handler, one per price kind named by
			// the checkbox.
			this.MakeFreePrice.Change			+= act.freepriceChange;
			this.MakeUnitPrice.Change			+= act.unitpriceChange;
			this.MakeDiscountPrice.Change		+= act.discountpriceChange;
			this.MakeTaxPrice.Change			+= act.taxpriceChange;
			this.grid.CellBeginEdit				+= act.CustomItemsReadOnly;
			this.grid.SelectionBeforeChanged	+= act.doSelectionBeforeChanged;
			this.grid.Change					+= act.onDataChange;
			this.grid.CellRendering				+= act.CellRendering;
			this.grid.SelectedRowDeleting		+= act.griddelete;
			// resID and unitID share the rowdelete handler, so a change in either column runs the
			// same code; freeItem and unit have handlers of their own, and unit also reacts to a
			// double-click through selectUnit.
			resID.Change						+= act.rowdelete;
			unitID.Change						+= act.rowdelete;
			freeItem.Change						+= act.onFreeItemChange;
			unit.DoubleClick					+= act.selectUnit;
			unit.Change							+= act.onUnitChange;
			// Each price-related number column has its own change handler, so the action can
			// handle edits to price, discount, discounted price, tax or taxed price separately.
			currprice.Change					+= act.priceChange;
			discount.Change						+= act.discountChange;
			discountprice.Change				+= act.curmdiscountpriceChange;
			tax.Change							+= act.taxChange;
			taxprice.Change						+= act.curmtaxpriceChange;
			__g_RowDeleteColumn11.Click			+= act.onRowDelete;
			this.btnNew.Click					+= act.doNew;
			this.btnLoad.Click					+= act.doLoad;
			this.btnSave.Click					+= act.doSave;
			this.btnEdit.Click					+= act.doEdit;
			this.btnDelete.Click				+= act.doDelete;
			this.btnCheck.Click					+= act.doCheck;
			this.btnInvalid.Click				+= act.doInvalid;
			this.btnImport.Click				+= act.doImport;

		}

		public PriceBaseDataForm()
		{
		}
	}

}
