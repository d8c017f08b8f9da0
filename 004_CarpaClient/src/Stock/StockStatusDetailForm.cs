/*
 * Wires a stock status detail view to its StockStatusDetailAction. It fetches labels, an RFGrid,
 * print and report controls and two unnamed buttons by name. It then subscribes the form's own
 * Loading event and the grid's row, rendering and data-binding events to the action.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Stock
{
	public class StockStatusDetailForm : Form
	{
	    [DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
		    this.lblTitle = base.GetControl<Label>("lblTitle");
		    this.stocklb = base.GetControl<TextLabel>("stocklb");
		    this.curTotal = base.GetControl<TextLabel>("curTotal");
		    this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
		    this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
		    this.btnReport = base.GetControl<ReportAction>("btnReport");
		    this.printPannel = base.GetControl<HSpacer>("printPannel");
		    Button __button1 = base.GetControl<Button>("__button1");
		    Button __button2 = base.GetControl<Button>("__button2");
		
			StockStatusDetailAction action = (StockStatusDetailAction)base.Action;
		
		    // Loading is subscribed on the form itself, not on a child control, so DoLoading
		    // receives the form's own event.
		    this.Loading += new EventHandler(action.DoLoading);
		    // Double-clicking a grid row and clicking __button2 both call doShowBill.
		    this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
		    this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
		    // RowRendering and AfterDataBind give the action hooks while rows are drawn and after
		    // data is bound. RowRendering passes its own argument type.
		    this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
		    this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
		    __button1.Click += new EventHandler(action.doSort);
		    __button2.Click += new EventHandler(action.doShowBill);
		}
		
        internal Label lblTitle;

        internal TextLabel stocklb;

        internal TextLabel curTotal;

        internal CarpaClient.Controls.RFGrid grid;

        internal XWPrintButton btnPrint;

        internal ReportAction btnReport;

        internal HSpacer printPannel;
	}
}
