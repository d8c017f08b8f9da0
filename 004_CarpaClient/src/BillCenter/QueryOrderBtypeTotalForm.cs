/*
 * Connects an order-total query screen to QueryOrderBtypeTotalAction. InitializeAction fetches two
 * date ranges (startdate/enddate and Tostartdate/Toenddate), the selectors, the Filter drop-down,
 * the grid and three buttons. It then routes their events to the action. button1 runs ShowData,
 * and button2 and button3 run ShowList and ShowDetail. The grid also calls doBeforeDataBind ahead
 * of every data bind. All lookups finish before the cast and the subscriptions, so each handler is
 * attached to a control that was already resolved.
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

	public class QueryOrderBtypeTotalForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		/// <summary>
		/// Tostartdate and Toenddate are a second date range, separate from startdate and enddate,
		/// each looked up under its own name.
		/// </summary>
		internal Galbenia.Windows.Controls.DateEdit Tostartdate;
		internal Galbenia.Windows.Controls.DateEdit Toenddate;
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
		internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.XWSelectorEdit sVtype;
		/// <summary>
		/// Filter is a drop-down with no handler here, unlike the buttons and grid.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit Filter;
		internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
		internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
		internal Galbenia.Windows.Controls.XWGrid grid;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.Tostartdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("Tostartdate");
			this.Toenddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("Toenddate");
			this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
			this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
			this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.sVtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
			this.Filter = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
			this.sOParenttype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
			this.sOChildtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// button2 and button3 are fetched after grid and are kept only as locals, never in
			// fields.
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			// The cast throws InvalidCastException if the paired action is of another type.
			QueryOrderBtypeTotalAction action = (QueryOrderBtypeTotalAction)base.Action;
			button1.Click += new System.EventHandler(action.ShowData);
			// doBeforeDataBind runs on every BeforeDataBind the grid raises, whatever started the
			// bind, not only after a button click.
			this.grid.BeforeDataBind += new System.EventHandler(action.doBeforeDataBind);
			// ShowList and ShowDetail are reachable only through these two subscriptions, as
			// neither button is stored.
			button2.Click += new System.EventHandler(action.ShowList);
			button3.Click += new System.EventHandler(action.ShowDetail);
		}
	}
}
