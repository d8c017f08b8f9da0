/*
 * Sets up a search form: four date editors, selector editors for Explain, Comment, Scheme and
 * Stype, an audit-state dropdown, a bill-code box, a result grid and a confirm button are stored
 * in fields. One unnamed button is added for searching. Enter in Explain and in Comment each has
 * its own handler, __button1 runs doSearch, and choosing a result goes to doOK.
 */
using CarpaClient.Vch;
using System;
namespace SelneFen.Vch
{
	public class SearchNewTcBillDataForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.DateEdit StartDate;
	    internal  Galbenia.Windows.Controls.DateEdit EndDate;
	    /// <summary>
	    /// TCStartDate and TCEndDate form a second date pair beside StartDate and EndDate; all four
	    /// are DateEdit and none has a handler here.
	    /// </summary>
	    internal  Galbenia.Windows.Controls.DateEdit TCStartDate;
	    internal  Galbenia.Windows.Controls.DateEdit TCEndDate;
	    internal  Galbenia.Windows.Controls.XWSelectorEdit Explain;
	    internal  Galbenia.Windows.Controls.XWSelectorEdit Comment;
	    internal  Galbenia.Windows.Controls.DropDownEdit auditState;
	    internal  Galbenia.Windows.Controls.TextEdit BillCode;
	    internal  Galbenia.Windows.Controls.XWSelectorEdit Scheme;
	    internal  Galbenia.Windows.Controls.XWSelectorEdit Stype;
	    internal  Galbenia.Windows.Controls.XWGrid grid;
	    internal  Galbenia.Windows.Controls.Button btnConfirm;
	protected override void InitializeAction()
	{
		this.StartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
		this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
		this.TCStartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("TCStartDate");
		this.TCEndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("TCEndDate");
		this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
		this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
		this.auditState = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("auditState");
		this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
		this.Scheme = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Scheme");
		this.Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
		var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
		this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
		this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
		
		SearchNewTcBillDataAction action = (SearchNewTcBillDataAction)this.Action;
		Explain.EnterPress += action.doExpEnterPress;
		Comment.EnterPress += action.doComEnterPress;
		__button1.Click += action.doSearch;
		// Double-clicking a grid row and clicking btnConfirm both call doOK, so the two ways of
		// confirming share one handler.
		grid.RowDoubleClick += action.doOK;
		btnConfirm.Click += action.doOK;
	}
	}
}
