/*
 * Binds a stock list form to its FactStocksListAction: InitializeAction looks up each named
 * control through GetControl, keeps most of them in internal fields, and subscribes the action's
 * handler methods to grid, button and menu events. The hidden fields and labels hold values, while
 * the grid, the buttons and the menu items send user input to the action. All lookups run before
 * any subscription, because the subscriptions dereference fields such as grid, Selbtn and
 * btnZeroToggle, which must already be assigned by then.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
	public class FactStocksListForm : Form
	{
		/// <summary>
		/// Marked DebuggerNonUserCode so the debugger steps over this wiring by default; the string
		/// names are the only link between these fields and the form's controls, so renaming a
		/// control means changing its string here too.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.strStockList = base.GetControl<HiddenField>("strStockList");
			this.showPtypeInfo = base.GetControl<HiddenField>("showPtypeInfo");
			this.endpoint = base.GetControl<HiddenField>("endpoint");
			this.enddate = base.GetControl<HiddenField>("enddate");
			this.showKcInfo = base.GetControl<HiddenField>("showKcInfo");
			this.ktypename = base.GetControl<HiddenField>("ktypename");
			this.startdate = base.GetControl<HiddenField>("startdate");
			this.serialdate = base.GetControl<HiddenField>("serialdate");
			this.sCostPrice = base.GetControl<HiddenField>("sCostPrice");
			this.pricetypeHd = base.GetControl<HiddenField>("pricetypeHd");
			this.DisplayZero = base.GetControl<HiddenField>("DisplayZero");
			this.strhint = base.GetControl<TextLabel>("strhint");
			this.selectstype = base.GetControl<TextLabel>("selectstype");
			this.grid = base.GetControl<XWGrid>("grid");
			this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
			this.printPannel = base.GetControl<HSpacer>("printPannel");
			this.Selbtn = base.GetControl<Button>("Selbtn");
			this.btnZeroToggle = base.GetControl<Button>("btnZeroToggle");
			this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
			this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
			// These controls are held only in locals, so after this method they are reachable only
			// through the handlers wired to them further down, not through any field of the form.
			Button button = base.GetControl<Button>("__button1");
			Button button2 = base.GetControl<Button>("__button2");
			this.DISDropDown = base.GetControl<PopupMenu>("DISDropDown");
			MenuItem menuItem = base.GetControl<MenuItem>("__menuItem1");
			MenuItem menuItem2 = base.GetControl<MenuItem>("__menuItem2");
			Button button3 = base.GetControl<Button>("__button3");
			Button button4 = base.GetControl<Button>("__button4");
			Button button5 = base.GetControl<Button>("__button5");
			this.btnShowStopped = base.GetControl<Button>("btnShowStopped");
			this.pmDropDown = base.GetControl<PopupMenu>("pmDropDown");
			MenuItem menuItem3 = base.GetControl<MenuItem>("__menuItem3");
			MenuItem menuItem4 = base.GetControl<MenuItem>("__menuItem4");
			MenuItem menuItem5 = base.GetControl<MenuItem>("__menuItem5");
			MenuItem menuItem6 = base.GetControl<MenuItem>("__menuItem6");
			// The cast throws InvalidCastException if the form's Action is not a
			// FactStocksListAction, and then no handler is attached at all.
			FactStocksListAction factStocksListAction = (FactStocksListAction)base.Action;
			// doShowDetail is attached both to the grid's NonNextLayerDoubleClick and to
			// __button1's Click, so that handler has to be compatible with both events' delegate
			// types.
			this.grid.NonNextLayerDoubleClick += factStocksListAction.doShowDetail;
			this.grid.RowMouseEnter += factStocksListAction.doRowMouseEnter;
			this.grid.RowRendering += factStocksListAction.doRending;
			this.grid.AfterReset += factStocksListAction.doAfterRest;
			this.Selbtn.Click += factStocksListAction.DoSelect;
			this.btnZeroToggle.Click += factStocksListAction.btnZeroToggleClick;
			button.Click += factStocksListAction.doShowDetail;
			button2.Click += factStocksListAction.doShowLine;
			// __menuItem1 and __menuItem2 share doDistribute, so telling the two choices apart is
			// left to that handler.
			menuItem.Click += factStocksListAction.doDistribute;
			menuItem2.Click += factStocksListAction.doDistribute;
			button3.Click += factStocksListAction.doShowHistory;
			button4.Click += factStocksListAction.doQuery;
			button5.Click += factStocksListAction.doQuerySerial;
			this.btnShowStopped.Click += factStocksListAction.doshowstop;
			// __menuItem3 to __menuItem6 each get their own handler, unlike the pair above that
			// share doDistribute.
			menuItem3.Click += factStocksListAction.doSelectStock;
			menuItem4.Click += factStocksListAction.doSelectCargo;
			menuItem5.Click += factStocksListAction.doSelectFreeItem;
			menuItem6.Click += factStocksListAction.doPtypeQuery;
		}

		/// <summary>
		/// Eleven HiddenField fields, strStockList through DisplayZero, are assigned in
		/// InitializeAction but have no events wired there.
		/// </summary>
		internal HiddenField strStockList;

		internal HiddenField showPtypeInfo;

		internal HiddenField endpoint;

		internal HiddenField enddate;

		internal HiddenField showKcInfo;

		internal HiddenField ktypename;

		internal HiddenField startdate;

		internal HiddenField serialdate;

		internal HiddenField sCostPrice;

		internal HiddenField pricetypeHd;

		internal HiddenField DisplayZero;

		internal TextLabel strhint;

		internal TextLabel selectstype;

		internal XWGrid grid;

		/// <summary>
		/// btnPrint, printPannel, btnPre and btnNext are fetched into fields, but InitializeAction
		/// attaches no handlers to them.
		/// </summary>
		internal XWPrintButton btnPrint;

		internal HSpacer printPannel;

		internal Button Selbtn;

		internal Button btnZeroToggle;

		internal XWPrevLayerButton btnPre;

		internal XWNextLayerButton btnNext;

		internal PopupMenu DISDropDown;

		/// <summary>
		/// Unlike __button3 to __button5, which stay local, btnShowStopped is kept in a field; its
		/// Click goes to doshowstop.
		/// </summary>
		internal Button btnShowStopped;

		internal PopupMenu pmDropDown;
	}
}
