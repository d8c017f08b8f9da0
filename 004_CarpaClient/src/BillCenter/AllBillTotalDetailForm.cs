/*
 * Binds a bill-total detail screen to AllBillTotalDetailAction. InitializeAction looks up each
 * control by its name in the form's layout and keeps all but the button in internal fields. It
 * then hooks three events to the action. The display-mode radio list and the show-total check box
 * report every change at once, while button1 starts the query through ShowData. The lookup strings
 * must match the control names exactly. Any handler attached to a lookup that came back null would
 * throw NullReferenceException at its += line.
 */
namespace CarpaClient.BillCenter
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

	/// <summary>
	/// The fields are internal rather than private, so code elsewhere in the assembly can reach the
	/// controls this form looked up.
	/// </summary>
	public class AllBillTotalDetailForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch1;
		internal Galbenia.Windows.Controls.XWSelectorEdit sKtype1;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
		internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
		/// <summary>
		/// Branch2 and sKtype2 form a second branch and ktype pair beside Branch1 and sKtype1, each
		/// fetched under its own name.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch2;
		internal Galbenia.Windows.Controls.XWSelectorEdit sKtype2;
		internal Galbenia.Windows.Controls.DropDownEdit phid;
		internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
		internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
		internal Galbenia.Windows.Controls.DropDownEdit price;
		internal Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
		internal Galbenia.Windows.Controls.CheckBox DressGridShowTotal;
		/// <summary>
		/// The grid is a CarpaClient DressGrid, not the XWGrid used by the other screens, so its
		/// lookup uses that type argument.
		/// </summary>
		internal CarpaClient.Controls.DressGrid grid;

/// <summary>
/// DebuggerNonUserCode makes the debugger step over this method, so breakpoints belong in the
/// action's handlers instead.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.Branch1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch1");
			this.sKtype1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype1");
			this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
			this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
			this.Branch2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch2");
			this.sKtype2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype2");
			this.phid = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("phid");
			this.sCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
			this.sWtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
			this.price = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("price");
			this.rblDisplayMode = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
			this.DressGridShowTotal = base.GetControl<Galbenia.Windows.Controls.CheckBox>("DressGridShowTotal");
			// button1 is held only in this local, so after this method returns, its Click
			// subscription is the only link from it to the action.
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<CarpaClient.Controls.DressGrid>("grid");
			// The cast throws InvalidCastException if base.Action is any other action type, so
			// form and action must be paired; it runs after every lookup and before any
			// subscription.
			AllBillTotalDetailAction action = (AllBillTotalDetailAction)base.Action;
			// These two are the only handlers here tied to a value change rather than a click.
			this.rblDisplayMode.Change += new System.EventHandler(action.DoChangeDisplayMode);
			this.DressGridShowTotal.Change += new System.EventHandler(action.DoDressGridShowTotal);
			button1.Click += new System.EventHandler(action.ShowData);
		}
	}
}
