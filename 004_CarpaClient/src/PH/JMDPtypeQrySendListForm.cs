/*
 * Hooks a send-list query screen to JMDPtypeQrySendListAction. InitializeAction resolves the
 * filters into internal fields: a date range, the sendBranch and Branch selectors, sKtype, sPtype
 * and four drop-downs. It also resolves the grid and one button. Only button1 is wired, to
 * ShowData. None of the filter controls, including the display-mode drop-down, has a change
 * handler here. A changed filter therefore triggers nothing on its own.
 */
namespace CarpaClient.PH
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

	public class JMDPtypeQrySendListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		/// <summary>
		/// sendBranch and Branch are two distinct branch selectors, fetched under separate names.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit sendBranch;
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
		internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
		internal Galbenia.Windows.Controls.DropDownEdit drftState;
		/// <summary>
		/// cmbDisplayMode is a drop-down with no Change handler, unlike the display-mode radio list
		/// on the bill-total screen.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit cmbDisplayMode;
		internal Galbenia.Windows.Controls.DropDownEdit Opid1;
		internal Galbenia.Windows.Controls.DropDownEdit Opid3;
		internal Galbenia.Windows.Controls.XWGrid grid;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.sendBranch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sendBranch");
			this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
			this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
			this.drftState = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("drftState");
			this.cmbDisplayMode = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("cmbDisplayMode");
			this.Opid1 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid1");
			this.Opid3 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid3");
			// button1 is looked up before grid and kept only as a local.
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The cast throws InvalidCastException unless base.Action is a
			// JMDPtypeQrySendListAction.
			JMDPtypeQrySendListAction action = (JMDPtypeQrySendListAction)base.Action;
			button1.Click += new System.EventHandler(action.ShowData);
		}
	}
}
