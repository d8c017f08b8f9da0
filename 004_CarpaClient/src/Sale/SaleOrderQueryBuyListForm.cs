/*
 * Binds named controls from the form's layout to typed fields, then wires grid and button events
 * to a SaleOrderQueryBuyListAction. InitializeAction fetches each control by its string name,
 * casts the form's Action, and attaches handlers: row double-click goes to doShowBill, row hover
 * to doRowMouseEnter, and btnFilter clicks to doQuery.
 */
#pragma warning disable 1591

namespace CarpaClient.Sale {
	public class SaleOrderQueryBuyListForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
			this.SaleOrderQueryBuyList = this.GetControl<Galbenia.Windows.Controls.ReportAction>("SaleOrderQueryBuyList");
			this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            // A direct cast, so an Action of any other type throws InvalidCastException and no
            // handler below is attached.
            var action = (CarpaClient.Sale.SaleOrderQueryBuyListAction)this.Action;
			// Relies on the lookups above, since grid and btnFilter are dereferenced here.
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.btnFilter.Click += new System.EventHandler(action.doQuery);
		}
		
		internal Galbenia.Windows.Controls.HiddenField type;
		
		internal Galbenia.Windows.Controls.Label startdate;
		
		internal Galbenia.Windows.Controls.Label enddate;
		
		internal Galbenia.Windows.Controls.TextLabel stype;
		
		internal CarpaClient.Controls.RFGrid grid;
		
		internal Galbenia.Windows.Controls.ReportAction SaleOrderQueryBuyList;
		
		internal Galbenia.Windows.Controls.Button btnFilter;
	}
}
