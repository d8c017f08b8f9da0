/*
 * Binds a query screen with a branch panel, two date ranges, the operator and filter drop-downs,
 * several selectors, a grid and layer navigation buttons. It then sends three button clicks to
 * SaleBtypeOrderAction. __button1 goes to doStat, __button2 goes to ShowList and __button3 goes to
 * ShowPtypeOrder. The controls are first looked up by name into fields or locals, and the cast and
 * the subscriptions come only afterwards.
 */
#pragma warning disable 1591

namespace CarpaClient.SaleSystem
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class SaleBtypeOrderForm : Form
	{
		/// <summary>
		/// BranchGroup is an HPanel, a container, rather than an input; it is kept so that code in
		/// the assembly can reach it.
		/// </summary>
		internal HPanel BranchGroup;
		internal DateEdit startdate;
		internal DateEdit enddate;
		/// <summary>
		/// The jhstartdate and jhenddate range is a second date range, separate from startdate and
		/// enddate.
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
		/// <summary>
		/// btnPre and btnNext are an XWPrevLayerButton and an XWNextLayerButton; no click handler
		/// is attached to them here.
		/// </summary>
		internal XWPrevLayerButton btnPre;
		internal XWNextLayerButton btnNext;
		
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
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			// The lookup string has to match the control's name exactly, or the binding breaks.
			this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
			this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
			// __button2 and __button3 stay in locals, because they are used only to attach
			// handlers.
			global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button __button3 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
		    // The cast throws if base.Action is not a SaleBtypeOrderAction, and in that case none
		    // of the three handlers is attached.
		    SaleBtypeOrderAction formAction = (SaleBtypeOrderAction)base.Action;
			__button1.Click += new System.EventHandler(formAction.doStat);
			__button2.Click += new System.EventHandler(formAction.ShowList);
			__button3.Click += new System.EventHandler(formAction.ShowPtypeOrder);
        }
	}
}
#pragma warning restore 1591
