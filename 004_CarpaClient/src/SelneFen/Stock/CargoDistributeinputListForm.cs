/*
 * Wires a paged grid view in which a unit dropdown, a grid, a pager, print buttons, a select
 * button and two unnamed buttons are looked up by name. Changing the unit, loading grid summaries,
 * switching the pager's page and clicking the buttons each map to a separate handler on
 * CargoDistributeinputListAction. btnPrint, printPannel, btnPre and btnNext are stored without
 * handlers.
 */
using CarpaClient.Stock;
using System;
namespace SelneFen.Stock
{
	public class CargoDistributeinputListForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.DropDownEdit unit;
	    internal  Galbenia.Windows.Controls.XWGrid grid;
	    internal  Galbenia.Windows.Controls.DataPager pgCustomer;
	    internal  Galbenia.Windows.Controls.XWPrintButton btnPrint;
	    internal  Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
	    internal  Galbenia.Windows.Controls.HSpacer printPannel;
	    internal  Galbenia.Windows.Controls.Button Selbtn;
	    internal  Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
	    internal  Galbenia.Windows.Controls.XWNextLayerButton btnNext;
	protected override void InitializeAction()
	{
		this.unit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
		this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
		this.pgCustomer = base.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
		this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
		this.btnPrintAll = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
		this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
		this.Selbtn = base.GetControl<Galbenia.Windows.Controls.Button>("Selbtn");
		this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
		this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
		// The two unnamed buttons live only in locals, so once this method returns no field of the
		// form refers to them; their subscriptions below are their only link to the action.
		var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
		var __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
		
		CargoDistributeinputListAction action = (CargoDistributeinputListAction)this.Action;
		unit.Change += action.doonchange;
		grid.SummaryLoaded += action.doSummaryLoaded;
		pgCustomer.PageIndexChanged += action.doCustomerPageIndexChanged;
		// btnPrintAll's Click goes to doFullReportBeforeExecute, while btnPrint gets no handler in
		// this method.
		btnPrintAll.Click += action.doFullReportBeforeExecute;
		Selbtn.Click += action.DoSelect;
		__button1.Click += action.doShowLine;
		__button2.Click += action.doQuery;
	}
	}
}
