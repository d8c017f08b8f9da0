/*
 * Fills the fields of a paged query form by control key and hands grid, pager and button events to
 * EmpIncQueryBaseAction. The grid raises three events into the action, and the DataPager reports
 * page changes separately. Three unnamed buttons are wired through locals; btnMx and btnLine are
 * kept as fields. Subscriptions happen only after all lookups, because they use the fields those
 * lookups fill.
 */
namespace CarpaClient.Account
{
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using Galbenia.Windows.Controls;

	public class EmpIncQueryBaseForm : Form
	{
		internal HiddenField orderCol;
		internal HiddenField orderType;
		internal Label date;
		internal XWGrid grid;
		internal DataPager pgCustomer;
		internal XWPrintButton btnPrint;
		internal HSpacer printPannel;
		internal Button btnMx;
		internal Button btnLine;
		internal Label tip;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.orderCol = this.GetControl<HiddenField>("orderCol");
			this.orderType = this.GetControl<HiddenField>("orderType");
			this.date = this.GetControl<Label>("date");
			this.grid = this.GetControl<XWGrid>("grid");
			// pgCustomer is the only DataPager here; its page changes go to their own handler
			// rather than to a grid event.
			this.pgCustomer = this.GetControl<DataPager>("pgCustomer");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			Button __button1 = this.GetControl<Button>("__button1");
			Button __button2 = this.GetControl<Button>("__button2");
			Button __button3 = this.GetControl<Button>("__button3");
			this.btnMx = this.GetControl<Button>("btnMx");
			this.btnLine = this.GetControl<Button>("btnLine");
			this.tip = this.GetControl<Label>("tip");

			var action = (EmpIncQueryBaseAction)this.Action;
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
			// SummaryLoaded passes plain EventArgs, so doSummaryLoaded must read anything it needs
			// from the form's fields.
			this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
			this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
			// __button1 triggers doGridPagerRefresh, which is separate from the pager's own
			// PageIndexChanged handler.
			__button1.Click += new System.EventHandler(action.doGridPagerRefresh);
			__button2.Click += new System.EventHandler(action.doHelp);
			__button3.Click += new System.EventHandler(action.doBillSet);
			// doShowDetail runs both on a non-next-layer double-click in the grid and on a btnMx
			// click.
			this.btnMx.Click += new System.EventHandler(action.doShowDetail);
			this.btnLine.Click += new System.EventHandler(action.doShowLine);
		}
	}
}
