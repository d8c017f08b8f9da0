/*
 * Gathers filters for an order list: two date ranges, drop-downs and selector edits, then a grid
 * and two unnamed buttons. Only the buttons get handlers: the first runs doStat and the second
 * runs ShowPtypeOrder, both on a BuyBtypeOrderListAction. Every other control is only stored in a
 * field.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Buy
{
	public class BuyBtypeOrderListForm : Form
	{
	    internal DateEdit startdate;
	    internal DateEdit enddate;
	    internal DateEdit jhstartdate;
	    internal DateEdit jhenddate;
	    internal DropDownEdit Opid2;
	    internal XWSelectorEdit Branch;
	    internal XWSelectorEdit sPtype;
	    internal XWSelectorEdit sBtype;
	    internal XWSelectorEdit sKtype;
	    internal XWSelectorEdit Employee;
	    internal DropDownEdit Filter;
	    internal XWSelectorEdit sOParenttype;
	    internal XWSelectorEdit sOChildtype;
	    internal XWGrid grid;

	    protected override void InitializeAction()
		{
                this.startdate = GetControl<DateEdit>("startdate");
                this.enddate = GetControl<DateEdit>("enddate");
                this.jhstartdate = GetControl<DateEdit>("jhstartdate");
                this.jhenddate = GetControl<DateEdit>("jhenddate");
                this.Opid2 = GetControl<DropDownEdit>("Opid2");
                this.Branch = GetControl<XWSelectorEdit>("Branch");
                this.sPtype = GetControl<XWSelectorEdit>("sPtype");
                this.sBtype = GetControl<XWSelectorEdit>("sBtype");
                this.sKtype = GetControl<XWSelectorEdit>("sKtype");
                this.Employee = GetControl<XWSelectorEdit>("Employee");
                this.Filter = GetControl<DropDownEdit>("Filter");
                this.sOParenttype = GetControl<XWSelectorEdit>("sOParenttype");
                this.sOChildtype = GetControl<XWSelectorEdit>("sOChildtype");
                // __button1 and __button2 are told apart only by their numbered keys and are kept
                // in locals, so what each one does here comes from the handler it gets below.
                Button button1 = GetControl<Button>("__button1");
                this.grid = GetControl<XWGrid>("grid");
                // The second button is fetched after the grid, but the order of these lookups does
                // not matter to the wiring, which happens only after all of them.
                Button button2 = GetControl<Button>("__button2");
                BuyBtypeOrderListAction mAction = (BuyBtypeOrderListAction)Action;
                button1.Click += new EventHandler(mAction.doStat);
                button2.Click += new EventHandler(mAction.ShowPtypeOrder);
		}
	}
}
