/*
 * Looks up the grid, print button and two unnamed buttons by their layout names and routes their
 * events to the form's CheckeSkDetailAction. A row double-click and the second button both call
 * doShowBill.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Account {
  public class CheckeSkDetailForm: Form {
    internal RFGrid grid;
    internal XWPrintButton btnPrint;

    protected override void InitializeAction() {
      grid = GetControl<RFGrid>("grid");
  		btnPrint = GetControl<XWPrintButton>("btnPrint");
  		Button __button1 = GetControl<Button>("__button1");
  		Button __button2 = GetControl<Button>("__button2");



  		// If Action holds an object of any other type, this cast throws, and no handler gets
  		// attached.
  		CheckeSkDetailAction _action = (CheckeSkDetailAction)Action;
  		grid.RowDoubleClick += new EventHandler(_action.doShowBill);
	  	grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(_action.doRowMouseEnter);
	  	grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(_action.doRowRendering);
			__button1.Click += new EventHandler(_action.doSort);
			__button2.Click += new EventHandler(_action.doShowBill);
  	}
  }
}
