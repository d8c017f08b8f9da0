#pragma warning disable 1591

namespace CarpaClient.GiveBill {
	public class BTypeGiveMeDetailForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			var __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var action = (CarpaClient.GiveBill.BTypeGiveMeDetailAction)this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
			__button1.Click += new System.EventHandler(action.doShowBill);
		}
		
		internal Galbenia.Windows.Controls.Label startdate;
		
		internal Galbenia.Windows.Controls.Label enddate;
		
		internal CarpaClient.Controls.RFGrid grid;
		
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		internal Galbenia.Windows.Controls.HSpacer printPannel;
	}
}
