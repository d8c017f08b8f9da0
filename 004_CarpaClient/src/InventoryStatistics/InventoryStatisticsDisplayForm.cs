/*
 * Wires the inventory statistics display to an InventoryStatisticsDisplayAction. Three labels, the
 * grid and the print controls are stored for the action. Only a grid row hover and a refresh
 * button click get handlers.
 */
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using System;

namespace CarpaClient.InventoryStatistics {
public class InventoryStatisticsDisplayForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal Label storage;
	internal Label jishu;
	internal Label enddate;
	internal XWGrid grid;
	internal XWPrintButton btnPrint;
	internal HSpacer printPannel;
	#endregion
	protected override void InitializeAction()
	{
		this.storage = base.GetControl<Label>("storage");
		this.jishu = base.GetControl<Label>("jishu");
		this.enddate = base.GetControl<Label>("enddate");
		this.grid = base.GetControl<XWGrid>("grid");
		this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
		this.printPannel = base.GetControl<HSpacer>("printPannel");
		Button cButton1 = base.GetControl<Button>("__button1");
		InventoryStatisticsDisplayAction action = (InventoryStatisticsDisplayAction)Action; 
		// RowMouseEnter fires as the pointer enters each row, so doRowMouseEnter runs many times
		// while the mouse moves over the grid.
		grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
		cButton1.Click += new EventHandler(action.doGridPagerRefresh);
	}
	#endregion
}
}
