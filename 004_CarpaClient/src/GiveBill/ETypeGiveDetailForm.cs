/*
 * Hooks a detail grid, print controls and two date labels to ETypeGiveDetailAction. A grid
 * double-click and the __button1 button both run doShowBill, hovering over a row runs
 * doRowMouseEnter, and doAfterDataBind runs after each grid bind.
 */
namespace CarpaClient.GiveBill
{
	public class ETypeGiveDetailForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		internal Galbenia.Windows.Controls.Label startdate, enddate;
		internal CarpaClient.Controls.RFGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		protected override void InitializeAction() {
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			// The grid is a CarpaClient.Controls.RFGrid from this project rather than one of the
			// Galbenia grid types used by the other forms.
			this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			Galbenia.Windows.Controls.Button btnShowTvirbill = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			
			ETypeGiveDetailAction action = (ETypeGiveDetailAction)this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
			// doShowBill is shared with RowDoubleClick, so it must work with either sender.
			btnShowTvirbill.Click += new System.EventHandler(action.doShowBill);
		}
		#endregion
	}
}
