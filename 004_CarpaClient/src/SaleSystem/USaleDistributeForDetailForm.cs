/*
 * Connects a paged sales-distribution detail screen to PriceTraceSel's sibling
 * USaleDistributeForDetailAction. Besides the filters (dates, three selectors, and the OpTypeID
 * and OpID drop-downs), it resolves the grid and a DataPager. The pager's PageIndexChanged goes to
 * DoPageIndexChanged and the grid's SummaryLoaded goes to DoSummaryLoaded. OpTypeID reports
 * changes through doOpTypeChange, while OpID has no handler. button1 runs doStat and button2 runs
 * Showpicture.
 */
namespace CarpaClient.SaleSystem
{
	using System;
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Markup;
	using System.Windows.Media.Animation;
	using System.Windows.Resources;
	using System.Windows.Threading;
	using Carpa;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;

	public class USaleDistributeForDetailForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// BranchGroup is an HPanel container fetched like any other control; no event of it is
		/// wired.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel BranchGroup;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
		internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
		internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
		internal Galbenia.Windows.Controls.DropDownEdit OpTypeID;
		/// <summary>
		/// OpID has no Change handler, unlike OpTypeID beside it.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit OpID;
		internal Galbenia.Windows.Controls.XWGrid grid;
		/// <summary>
		/// dataPager and grid are separate controls; this method links neither to the other, only
		/// each to the action.
		/// </summary>
		internal Galbenia.Windows.Controls.DataPager dataPager;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.BranchGroup = base.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
			this.sCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
			this.sWtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
			this.OpTypeID = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OpTypeID");
			this.OpID = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OpID");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.dataPager = base.GetControl<Galbenia.Windows.Controls.DataPager>("dataPager");
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			USaleDistributeForDetailAction action = (USaleDistributeForDetailAction)base.Action;
			// Only OpTypeID of the two paired drop-downs is watched for changes.
			this.OpTypeID.Change += new System.EventHandler(action.doOpTypeChange);
			button1.Click += new System.EventHandler(action.doStat);
			// SummaryLoaded and PageIndexChanged come from the grid and pager, not a button, so
			// these handlers run whenever those controls raise them.
			this.grid.SummaryLoaded += new System.EventHandler(action.DoSummaryLoaded);
			this.dataPager.PageIndexChanged += new System.EventHandler(action.DoPageIndexChanged);
			// button2 is fetched after dataPager and kept only as a local.
			button2.Click += new System.EventHandler(action.Showpicture);
		}
	}
}
