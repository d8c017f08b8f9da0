/*
 * Looks up the form's named controls into fields, then hooks grid and button events to handlers on
 * the form's action, which is cast to UpShelvesKPI_BillAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Logistics
{
	/// <summary>
	/// 上架KPI单据。
	/// </summary>
	public class UpShelvesKPI_BillForm : Form
	{
		internal Label startdate;
		internal Label enddate;
		internal XWGrid grid;
		internal Button btnShowBill;

		protected override void InitializeAction()
		{
			this.startdate = this.GetControl<Label>("startdate");
			this.enddate = this.GetControl<Label>("enddate");
			this.grid = this.GetControl<XWGrid>("grid");
			this.btnShowBill = this.GetControl<Button>("btnShowBill");
			//添加事件
			var action = (UpShelvesKPI_BillAction)this.Action;
			// A row double-click and the button click both route to the same doShowBill handler.
			this.grid.RowDoubleClick += action.doShowBill;
			this.grid.RowMouseEnter += action.doRowMouseEnter;
			this.btnShowBill.Click += action.doShowBill;
		}
	}
}
