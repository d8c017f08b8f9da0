/*
 * Looks up a query label, a grid, a print button, an HSpacer and an unnamed button, and wires only
 * that button: its click calls StockFlowListAction.doGridPagerRefresh. The grid itself has no
 * handlers attached here.
 */
using Carpa.Silverlight.Framework;

using CarpaClient.Stock;

using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
	public class StockFlowListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label queryLb;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.queryLb = this.GetControl<Galbenia.Windows.Controls.Label>("queryLb");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			// Kept only as a local; the click subscription below is its sole use in this class.
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

			StockFlowListAction action = ((StockFlowListAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doGridPagerRefresh);
		}
	}
}
