/*
 * Looks up a TextLabel, a grid, a print button and an HSpacer by name, and wires one event: after
 * the grid binds data, SaleCostCxMxAction.doAfterDataBind runs. The print button and the spacer
 * get no handler here.
 */
using Carpa.Silverlight.Framework;



using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient.Sale;

namespace CarpaClient.Sale
{
	public class SaleCostCxMxForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.TextLabel stype;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");

			// The cast throws InvalidCastException if Action is not a SaleCostCxMxAction.
			SaleCostCxMxAction action = ((SaleCostCxMxAction)(this.Action));
			this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
		}
	}
}
