/*
 * Binds a detail grid and two unnamed buttons to MultStockDetailAction: row double-click, row
 * mouse-enter and row rendering on the grid, and the buttons to doSort and doShowBill. The grid is
 * typed as CarpaClient.Controls.RFGrid, unlike the Galbenia controls used for everything else
 * here.
 */
using CarpaClient.Stock;
using System;
namespace SelneFen.Stock
{
	public class MultStockDetailForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.TextLabel curTotal;
	    internal  CarpaClient.Controls.RFGrid grid;
	    internal  Galbenia.Windows.Controls.XWPrintButton btnPrint;
	    internal  Galbenia.Windows.Controls.ReportAction btnReport;
	    internal  Galbenia.Windows.Controls.HSpacer printPannel;
	protected override void InitializeAction()
	{
		this.curTotal = base.GetControl<Galbenia.Windows.Controls.TextLabel>("curTotal");
		this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
		this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
		this.btnReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("btnReport");
		this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
		var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
		var __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
		
		MultStockDetailAction action = (MultStockDetailAction)this.Action;
		// doShowBill is reached two ways, by double-clicking a row and by clicking __button2, so
		// its code runs for both events.
		grid.RowDoubleClick += action.doShowBill;
		grid.RowMouseEnter += action.doRowMouseEnter;
		grid.RowRendering += action.doRowRendering;
		__button1.Click += action.doSort;
		__button2.Click += action.doShowBill;
	}
	}
}
