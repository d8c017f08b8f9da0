/*
 * Binds the form's named controls to fields and sends grid and button events to one
 * loadedGoodsKPI_BillAction, which holds all the logic. Double-clicking a grid row and clicking
 * btnShowBill call the same doShowBill handler.
 */
using Carpa.Silverlight.Framework;
using CarpaClient.Logistics;

using Galbenia.Windows.Controls;


namespace CarpaClient.Logistics
{
	public class loadedGoodsKPI_BillForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label startdate;
		internal Galbenia.Windows.Controls.Label enddate;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnShowBill;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnShowBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");

			// The cast throws InvalidCastException if the form's Action is some other type. Every
			// handler below is bound to this one instance.
			loadedGoodsKPI_BillAction action = ((loadedGoodsKPI_BillAction)(this.Action));
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.btnShowBill.Click += new System.EventHandler(action.doShowBill);
		}
	}
}
