/*
 * Binds the filter controls of a query screen: two date ranges, the operator and filter
 * drop-downs, several selectors and a result grid. It then sends two button clicks to
 * BuyPtypeOrderListAction. __button1 goes to doStat and __button2 goes to ShowBtypeOrder. Every
 * control is looked up by its name string, so a name that differs from the one GetControl can
 * resolve breaks the binding.
 */
#pragma warning disable 1591

namespace CarpaClient.Buy
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class BuyPtypeOrderListForm : Form
	{
		internal DateEdit startdate;
		internal DateEdit enddate;
		/// <summary>
		/// There is a second date range, jhstartdate to jhenddate, next to startdate to enddate,
		/// and each bound is kept in its own field.
		/// </summary>
		internal DateEdit jhstartdate;
		internal DateEdit jhenddate;
		internal DropDownEdit Opid2;
		internal XWSelectorEdit Branch;
		internal XWSelectorEdit sPtype;
		internal XWSelectorEdit sBtype;
		internal XWSelectorEdit sKtype;
		internal XWSelectorEdit Employee;
		internal DropDownEdit Filter;
		/// <summary>
		/// The sOParenttype and sOChildtype selectors are bound next to each other as a pair.
		/// </summary>
		internal XWSelectorEdit sOParenttype;
		internal XWSelectorEdit sOChildtype;
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		/// <summary>
		/// This method uses the short DebuggerNonUserCode form of the attribute, which has the same
		/// effect as the DebuggerNonUserCodeAttribute spelling used in the other forms.
		/// </summary>
		[DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
            this.startdate = base.GetControl<DateEdit>("startdate");
			this.enddate = base.GetControl<DateEdit>("enddate");
			this.jhstartdate = base.GetControl<DateEdit>("jhstartdate");
			this.jhenddate = base.GetControl<DateEdit>("jhenddate");
			this.Opid2 = base.GetControl<DropDownEdit>("Opid2");
			this.Branch = base.GetControl<XWSelectorEdit>("Branch");
			this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
			this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
			this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
			this.Employee = base.GetControl<XWSelectorEdit>("Employee");
			this.Filter = base.GetControl<DropDownEdit>("Filter");
			this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
			this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
			// The lookup order follows the order of the names, and the buttons stay in locals
			// because they are needed only to attach their Click handlers.
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
		    // The cast comes after every lookup and before any subscription, so a wrong action
		    // type throws before any handler is attached.
		    BuyPtypeOrderListAction formAction = (BuyPtypeOrderListAction)base.Action;
			__button1.Click += new System.EventHandler(formAction.doStat);
			__button2.Click += new System.EventHandler(formAction.ShowBtypeOrder);
        }
	}
}
#pragma warning restore 1591
