/*
 * Connects a POS cash-line statistics screen to PosCashLineAction. Dates and times are split
 * across controls: startdate and enddate are DateEdit controls, while startTime and endTime are
 * TextEdit controls. Both time boxes send every change to the one doChangeTime handler. button1
 * runs doStat. Branch, sKtype, the two sEtype selectors and billState have no handler here.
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

	public class PosCashLineForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DateEdit startdate;
		/// <summary>
		/// startTime is a TextEdit, not a DateEdit, so its value is whatever text is entered.
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit startTime;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.TextEdit endTime;
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
		/// <summary>
		/// sEtypeCash and sEtypeSale are two separate selectors of the same type, fetched under
		/// distinct names.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit sEtypeCash;
		internal Galbenia.Windows.Controls.XWSelectorEdit sEtypeSale;
		internal Galbenia.Windows.Controls.DropDownEdit billState;
		internal Galbenia.Windows.Controls.XWGrid grid;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.startTime = base.GetControl<Galbenia.Windows.Controls.TextEdit>("startTime");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.endTime = base.GetControl<Galbenia.Windows.Controls.TextEdit>("endTime");
			this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
			this.sEtypeCash = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sEtypeCash");
			this.sEtypeSale = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sEtypeSale");
			this.billState = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("billState");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			PosCashLineAction action = (PosCashLineAction)base.Action;
			// Both time boxes share doChangeTime, so a change to either runs the same code; any
			// difference between start and end must be worked out inside that handler.
			this.startTime.Change += new System.EventHandler(action.doChangeTime);
			this.endTime.Change += new System.EventHandler(action.doChangeTime);
			// The query button is subscribed last, after the time handlers, but all subscriptions
			// complete before the form is used.
			button1.Click += new System.EventHandler(action.doStat);
		}
	}
}
