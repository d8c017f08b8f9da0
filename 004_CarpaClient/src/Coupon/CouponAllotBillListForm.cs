/*
 * Connects a coupon allot bill list to CouponAllotBillListAction. A grid, a report action and five
 * command buttons are fetched by name, and then grid and button events are routed to the action.
 * Viewing has two entry points, the view button and a row double-click, and both reach doView.
 */
namespace CarpaClient.Coupon
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	
	public class CouponAllotBillListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.ReportAction CouponAllotBillList;
		internal Galbenia.Windows.Controls.Button btnFilter;
		internal Galbenia.Windows.Controls.Button btnView;
		internal Galbenia.Windows.Controls.Button btnAdd;
		internal Galbenia.Windows.Controls.Button btnEdit;
		internal Galbenia.Windows.Controls.Button btnDel;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The report action is stored in a field but gets no handler in this method.
            this.CouponAllotBillList = base.GetControl<Galbenia.Windows.Controls.ReportAction>("CouponAllotBillList");
            this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.btnView = base.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            this.btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDel = base.GetControl<Galbenia.Windows.Controls.Button>("btnDel");
            var action = (CouponAllotBillListAction)this.Action;
			// doRowRendering has to accept DataGridRowRenderingEventArgs; it is the only handler
			// on this form with typed arguments.
			this.grid.RowRendering += new EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
			this.grid.RowDoubleClick += new EventHandler(action.doView);
			this.btnFilter.Click += new EventHandler(action.doFilter);
			this.btnView.Click += new EventHandler(action.doView);
			this.btnAdd.Click += new EventHandler(action.doAdd);
			this.btnEdit.Click += new EventHandler(action.doEdit);
			this.btnDel.Click += new EventHandler(action.doDel);
		}
	}
}
