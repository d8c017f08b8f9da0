/*
 * Binds a sale-order process form's title, bill-code label, grid and print controls to fields,
 * then routes form loading, grid summary loading, row double-clicks and one button's clicks to
 * SaleOrderProcessAction handlers.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
    public class SaleOrderProcessForm : Form
    {
	    internal Label	        lblTitle;
	    internal TextLabel	    billCode;
	    internal XWGrid     	grid;
	    internal XWPrintButton	btnPrint;
	    internal ReportAction	printGrid;
	    internal HSpacer    	printPannel;

        protected override void InitializeAction()
        {
			lblTitle = GetControl<Label>("lblTitle");
			billCode = GetControl<TextLabel>("billCode");
			grid = GetControl<XWGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			printGrid = GetControl<ReportAction>("printGrid");
			printPannel = GetControl<HSpacer>("printPannel");
            // The button is kept only as a local, since it is needed just to attach doShowBill
            // below.
            global::Galbenia.Windows.Controls.Button __button1 = GetControl<global::Galbenia.Windows.Controls.Button>("__button1");


            // The cast throws InvalidCastException if Action is of another type.
            SaleOrderProcessAction action = (SaleOrderProcessAction)Action;
            this.Loading += new EventHandler(action.doLoading);
            grid.SummaryLoaded += new EventHandler(action.doSummaryLoaded);
            grid.RowDoubleClick += new EventHandler(action.doClick);
            __button1.Click += new EventHandler(action.doShowBill);

 
        }
    }
}
