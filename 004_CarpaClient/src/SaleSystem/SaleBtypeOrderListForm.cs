/*
 * Binds the same kinds of query controls as the order screen: the branch panel, two date ranges,
 * the drop-downs, the selectors and a grid. It then sends two button clicks to
 * SaleBtypeOrderListAction. __button1 goes to doStat and __button2 goes to ShowPtypeOrder. This
 * form has no layer navigation buttons, and it has no ShowList button.
 */
#pragma warning disable 1591

namespace CarpaClient.SaleSystem
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class SaleBtypeOrderListForm : Form
	{
		/// <summary>
		/// BranchGroup is an HPanel container that is held for access from the assembly; no event
		/// of it is attached.
		/// </summary>
		internal HPanel BranchGroup;
		internal DateEdit startdate;
		internal DateEdit enddate;
		/// <summary>
		/// The jhstartdate and jhenddate range is a second date range, held apart from startdate
		/// and enddate.
		/// </summary>
		internal DateEdit jhstartdate;
		internal DateEdit jhenddate;
		internal XWSelectorEdit sKtype;
		internal XWSelectorEdit sPtype;
		internal XWSelectorEdit sBtype;
		internal DropDownEdit OpID1;
		internal XWSelectorEdit Employee;
		internal DropDownEdit Filter;
		internal XWSelectorEdit sOParenttype;
		internal XWSelectorEdit sOChildtype;
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.BranchGroup = base.GetControl<HPanel>("BranchGroup");
			this.startdate = base.GetControl<DateEdit>("startdate");
			this.enddate = base.GetControl<DateEdit>("enddate");
			this.jhstartdate = base.GetControl<DateEdit>("jhstartdate");
			this.jhenddate = base.GetControl<DateEdit>("jhenddate");
			this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
			this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
			this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
			this.OpID1 = base.GetControl<DropDownEdit>("OpID1");
			this.Employee = base.GetControl<XWSelectorEdit>("Employee");
			this.Filter = base.GetControl<DropDownEdit>("Filter");
			this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
			this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
			// __button1 is looked up before grid, and __button2 after it; each is kept only long
			// enough to attach its handler.
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
		    // The cast throws if base.Action has another type.
		    SaleBtypeOrderListAction formAction = (SaleBtypeOrderListAction)base.Action;
			__button1.Click += new System.EventHandler(formAction.doStat);
			__button2.Click += new System.EventHandler(formAction.ShowPtypeOrder);
        }
	}
}
#pragma warning restore 1591
