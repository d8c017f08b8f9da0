/*
 * Query-detail form that fetches a label, a grid and print controls by name. It connects the
 * grid's rendering, double-click, mouse-enter and after-bind events to SaleQueryDetailBaseAction.
 * The grid's NonNextLayerDoubleClick and the __button1 click share the doShowBill handler.
 */
using System;
using SelneFen.Sale;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Sale
{
    public class SaleQueryDetailBaseForm : Form
    {
		internal Galbenia.Windows.Controls.Label lbldata;
		internal RFGrid grid;
		internal XWPrintButton btnPrint;
		internal HSpacer printPannel;

		protected override void InitializeAction()
		{
			lbldata = GetControl<Galbenia.Windows.Controls.Label>("lbldata");
			grid = GetControl<RFGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			printPannel = GetControl<HSpacer>("printPannel");
			Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			SaleQueryDetailBaseAction action = (SaleQueryDetailBaseAction)this.Action;
			// RowRendering is subscribed by method-group conversion, so doRowRendering must match
			// that event's delegate type exactly.
			grid.RowRendering += action.doRowRendering;
			grid.NonNextLayerDoubleClick += new EventHandler(action.doShowBill);	
			grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            grid.AfterDataBind += new EventHandler(action.doAfterDataBind);			
			button1.Click += new System.EventHandler(action.doShowBill);
		}				
	}
}
