/*
 * Collects the filters for an order-bill total query: two date ranges, selector and drop-down
 * filters, eight numbered selector edits, eight numbered hidden fields and a result grid. Only two
 * events are wired: the grid's BeforeDataBind goes to doBeforeDataBind and the unnamed button's
 * click goes to ShowData, both on a QueryOrderBillTotalListAction. All other controls are fetched
 * into fields and given no handlers here.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.BillCenter
{
	public class QueryOrderBillTotalListForm : Form
	{
	    /// <summary>
	    /// The numbered hidden fields run 1 to 8, as do the sOtype selectors below; each field's
	    /// key string repeats its own name.
	    /// </summary>
	    internal HiddenField otypeParentId1;
	    internal HiddenField otypeParentId2;
	    internal HiddenField otypeParentId3;
	    internal HiddenField otypeParentId4;
	    internal HiddenField otypeParentId5;
	    internal HiddenField otypeParentId6;
	    internal HiddenField otypeParentId7;
	    internal HiddenField otypeParentId8;
	    internal DateEdit startdate;
	    internal DateEdit enddate;
	    internal DateEdit Tostartdate;
	    internal DateEdit Toenddate;
	    internal XWSelectorEdit Branch;
	    internal XWSelectorEdit sKtype;
	    internal XWSelectorEdit sBtype;
	    internal XWSelectorEdit Employee;
	    internal XWSelectorEdit mVtype;
	    internal DropDownEdit Filter;
	    internal XWSelectorEdit sOParenttype;
	    internal XWSelectorEdit sOChildtype;
	    internal XWSelectorEdit sPtype;
	    internal XWSelectorEdit sOtype1;
	    internal XWSelectorEdit sOtype2;
	    internal XWSelectorEdit sOtype3;
	    internal XWSelectorEdit sOtype4;
	    internal XWSelectorEdit sOtype5;
	    internal XWSelectorEdit sOtype6;
	    internal XWSelectorEdit sOtype7;
	    internal XWSelectorEdit sOtype8;
	    internal XWGrid grid;

	    protected override void InitializeAction()
		{
                this.otypeParentId1 = GetControl<HiddenField>("otypeParentId1");
                this.otypeParentId2 = GetControl<HiddenField>("otypeParentId2");
                this.otypeParentId3 = GetControl<HiddenField>("otypeParentId3");
                this.otypeParentId4 = GetControl<HiddenField>("otypeParentId4");
                this.otypeParentId5 = GetControl<HiddenField>("otypeParentId5");
                this.otypeParentId6 = GetControl<HiddenField>("otypeParentId6");
                this.otypeParentId7 = GetControl<HiddenField>("otypeParentId7");
                this.otypeParentId8 = GetControl<HiddenField>("otypeParentId8");
                this.startdate = GetControl<DateEdit>("startdate");
                this.enddate = GetControl<DateEdit>("enddate");
                this.Tostartdate = GetControl<DateEdit>("Tostartdate");
                this.Toenddate = GetControl<DateEdit>("Toenddate");
                this.Branch = GetControl<XWSelectorEdit>("Branch");
                this.sKtype = GetControl<XWSelectorEdit>("sKtype");
                this.sBtype = GetControl<XWSelectorEdit>("sBtype");
                this.Employee = GetControl<XWSelectorEdit>("Employee");
                this.mVtype = GetControl<XWSelectorEdit>("mVtype");
                this.Filter = GetControl<DropDownEdit>("Filter");
                // sOParenttype and sOChildtype are fetched separately from the numbered sOtype1 to
                // sOtype8 selectors and get no handlers here.
                this.sOParenttype = GetControl<XWSelectorEdit>("sOParenttype");
                this.sOChildtype = GetControl<XWSelectorEdit>("sOChildtype");
                this.sPtype = GetControl<XWSelectorEdit>("sPtype");
                this.sOtype1 = GetControl<XWSelectorEdit>("sOtype1");
                this.sOtype2 = GetControl<XWSelectorEdit>("sOtype2");
                this.sOtype3 = GetControl<XWSelectorEdit>("sOtype3");
                this.sOtype4 = GetControl<XWSelectorEdit>("sOtype4");
                this.sOtype5 = GetControl<XWSelectorEdit>("sOtype5");
                this.sOtype6 = GetControl<XWSelectorEdit>("sOtype6");
                this.sOtype7 = GetControl<XWSelectorEdit>("sOtype7");
                this.sOtype8 = GetControl<XWSelectorEdit>("sOtype8");
                // The only button on this form is kept in a local; its click runs ShowData.
                Button button1 = GetControl<Button>("__button1");
                this.grid = GetControl<XWGrid>("grid");
                // The cast throws InvalidCastException if Action holds any other type, and it does
                // so before any handler is attached.
                QueryOrderBillTotalListAction mAction = (QueryOrderBillTotalListAction)Action; 
                // doBeforeDataBind is subscribed to the grid, not to a button, so it runs whenever
                // the grid raises BeforeDataBind, separately from the ShowData click.
                this.grid.BeforeDataBind += new EventHandler(mAction.doBeforeDataBind);
                button1.Click += new EventHandler(mAction.ShowData);
		}
	}
}
