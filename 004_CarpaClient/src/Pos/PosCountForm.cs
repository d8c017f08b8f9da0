/*
 * Binds a two-tab POS count screen to PosCountAction. The controls come in two sets. The plain set
 * has startdate, enddate, Branch, PosName, button1 and grid. The set suffixed 1 mirrors it, adds a
 * BillType drop-down and uses grid1. Each set has its own query button: doStat for the first and
 * doStatOther for the second. pgBody raises TabPageSelected when a tab is selected. button3 and
 * button4 run SelectAll and CancelSelectAll, and PosBtn runs PosCountBtn. Report is resolved as a
 * ReportAction but gets no handler here.
 */
namespace CarpaClient.Pos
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

	public class PosCountForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// pgBody's Selected event is the only page-level event wired; the tab pages and panels
		/// themselves have no handlers.
		/// </summary>
		internal Galbenia.Windows.Controls.PageControl pgBody;
		internal Galbenia.Windows.Controls.TabPage tabpage;
		internal Galbenia.Windows.Controls.HPanel hpHead;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		internal Galbenia.Windows.Controls.TextEdit PosName;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.TabPage tabpage1;
		internal Galbenia.Windows.Controls.HPanel hpHead1;
		internal Galbenia.Windows.Controls.DateEdit startdate1;
		internal Galbenia.Windows.Controls.DateEdit enddate1;
		/// <summary>
		/// Branch1 has a Change handler, while Branch in the first set has none.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch1;
		/// <summary>
		/// BillType exists only in the second set and reports each change through BillTypeChanged.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit BillType;
		internal Galbenia.Windows.Controls.TextEdit PosName1;
		internal Galbenia.Windows.Controls.XWGrid grid1;
		/// <summary>
		/// PosBtn is kept in a field, unlike the numbered buttons, so code elsewhere in the
		/// assembly can reach it.
		/// </summary>
		internal Galbenia.Windows.Controls.Button PosBtn;
		/// <summary>
		/// Report is fetched with GetControl like any control, but no event of it is subscribed
		/// here.
		/// </summary>
		internal Galbenia.Windows.Controls.ReportAction Report;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.pgBody = base.GetControl<Galbenia.Windows.Controls.PageControl>("pgBody");
			this.tabpage = base.GetControl<Galbenia.Windows.Controls.TabPage>("tabpage");
			this.hpHead = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpHead");
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.PosName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("PosName");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.tabpage1 = base.GetControl<Galbenia.Windows.Controls.TabPage>("tabpage1");
			this.hpHead1 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpHead1");
			this.startdate1 = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate1");
			this.enddate1 = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate1");
			this.Branch1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch1");
			this.BillType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BillType");
			this.PosName1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("PosName1");
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.grid1 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
			// button3 and button4 are fetched after grid1 and kept only as locals.
			Galbenia.Windows.Controls.Button button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			Galbenia.Windows.Controls.Button button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
			this.PosBtn = base.GetControl<Galbenia.Windows.Controls.Button>("PosBtn");
			this.Report = base.GetControl<Galbenia.Windows.Controls.ReportAction>("Report");
			// The cast throws InvalidCastException if base.Action is not a PosCountAction; it
			// comes after all twenty lookups.
			PosCountAction action = (PosCountAction)base.Action;
			this.pgBody.Selected += new System.EventHandler(action.TabPageSelected);
			button1.Click += new System.EventHandler(action.doStat);
			// Branch1 and BillType are the only filters whose changes reach the action directly.
			this.Branch1.Change += new System.EventHandler(action.BrChange);
			this.BillType.Change += new System.EventHandler(action.BillTypeChanged);
			// doStatOther is the second set's counterpart to doStat on button1.
			button2.Click += new System.EventHandler(action.doStatOther);
			// SelectAll and CancelSelectAll are a pair on separate buttons.
			button3.Click += new System.EventHandler(action.SelectAll);
			button4.Click += new System.EventHandler(action.CancelSelectAll);
			this.PosBtn.Click += new System.EventHandler(action.PosCountBtn);
		}
	}
}
