/*
 * Joins a product send-query screen to PtypeQrySendAction. InitializeAction resolves the following
 * into internal fields: the date range, two branch selectors, the sPtype and sVtype selectors,
 * three drop-downs, the IncludeDP check box and the grid. Three buttons are fetched only as
 * locals. button1 runs doStat, while button2 and button3 go to ShowList and ShowDetail. No filter
 * control, IncludeDP included, has a handler here.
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

	public class PtypeQrySendForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		/// <summary>
		/// Branch2 is a second branch selector, resolved separately from Branch.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch2;
		internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
		internal Galbenia.Windows.Controls.XWSelectorEdit sVtype;
		internal Galbenia.Windows.Controls.DropDownEdit drftState;
		internal Galbenia.Windows.Controls.DropDownEdit Opid1;
		internal Galbenia.Windows.Controls.DropDownEdit Opid3;
		/// <summary>
		/// IncludeDP is a check box with no Change handler, so toggling it raises nothing the
		/// action handles.
		/// </summary>
		internal Galbenia.Windows.Controls.CheckBox IncludeDP;
		internal Galbenia.Windows.Controls.XWGrid grid;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.Branch2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch2");
			this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
			this.sVtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
			this.drftState = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("drftState");
			this.Opid1 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid1");
			this.Opid3 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid3");
			this.IncludeDP = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IncludeDP");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// button2 and button3 are fetched after grid and stay locals, so their subscriptions
			// below are their only link to the action.
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			// The cast throws InvalidCastException if the paired action is not a
			// PtypeQrySendAction.
			PtypeQrySendAction action = (PtypeQrySendAction)base.Action;
			// button1 calls doStat, not ShowData as on the order-total and bill-total screens.
			button1.Click += new System.EventHandler(action.doStat);
			button2.Click += new System.EventHandler(action.ShowList);
			button3.Click += new System.EventHandler(action.ShowDetail);
		}
	}
}
