/*
 * Binds a bill list form's grid, report action and button to its fields by layout name, then hands
 * a grid row double-click to doDShowBill and a button click to doShowBill on the
 * AcGoodsBillVoucherBillListAction.
 */
namespace CarpaClient.AC {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class AcGoodsBillVoucherBillListForm : Form {
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.ReportAction AcGoodsBillVoucherBillList;
		
		internal Galbenia.Windows.Controls.Button btnShowBill;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			// Each key must match the control name in the layout; if a lookup gave null, the later
			// subscription on that field would throw NullReferenceException.
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.AcGoodsBillVoucherBillList = this.GetControl<Galbenia.Windows.Controls.ReportAction>("AcGoodsBillVoucherBillList");
			this.btnShowBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
			AcGoodsBillVoucherBillListAction action = ((AcGoodsBillVoucherBillListAction)(base.Action));
			this.grid.RowDoubleClick += new System.EventHandler(action.doDShowBill);
			this.btnShowBill.Click += new System.EventHandler(action.doShowBill);
		}
	}
}
