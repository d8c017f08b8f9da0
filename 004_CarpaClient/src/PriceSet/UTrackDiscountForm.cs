/*
 * Wires a filter-and-list screen: a BranchGroup panel, a date range, two selector edits, a grid
 * and two buttons are fetched by key, and only the two buttons get handlers on a
 * UTrackDiscountAction.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.PriceSet
{
	public class UTrackDiscountForm : Form
	{
	    internal HPanel BranchGroup;
	    internal DateEdit startdate;
	    internal DateEdit enddate;
	    internal XWSelectorEdit sBtype;
	    internal XWSelectorEdit sPtype;
	    internal XWGrid grid;
	    internal Button btnDel;

	    protected override void InitializeAction()
		{
                this.BranchGroup = GetControl<HPanel>("BranchGroup");
                this.startdate = GetControl<DateEdit>("startdate");
                this.enddate = GetControl<DateEdit>("enddate");
                this.sBtype = GetControl<XWSelectorEdit>("sBtype");
                this.sPtype = GetControl<XWSelectorEdit>("sPtype");
                // The unnamed button lives only in a local and runs doConfirm; btnDel, kept in a
                // field, runs doDelete.
                Button button1 = GetControl<Button>("__button1");
                this.grid = GetControl<XWGrid>("grid");
                this.btnDel = GetControl<Button>("btnDel");
                UTrackDiscountAction mAction = (UTrackDiscountAction)Action;
                button1.Click += new EventHandler(mAction.doConfirm);
                this.btnDel.Click += new EventHandler(mAction.doDelete);
		}
	}
}
