/*
 * Gets the title and date labels, an RFGrid and a print spacer by name, then connects the form's
 * Loading event and four grid or button events to SalePreferStatDetailAction. The same doShowBill
 * handler serves both a row double-click and the unnamed button, so either gesture takes one path.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Sale
{
		public class SalePreferStatDetailForm : Galbenia.Windows.Controls.Form
		{
	            internal Galbenia.Windows.Controls.Label title;
    internal Galbenia.Windows.Controls.Label startdate;
    internal Galbenia.Windows.Controls.Label enddate;
    internal CarpaClient.Controls.RFGrid grid;
    internal Galbenia.Windows.Controls.HSpacer printPannel;

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void InitializeAction()
    {
    this.title = base.GetControl<Galbenia.Windows.Controls.Label>("title");
    this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
    this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
    this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
    this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
    Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
    CarpaClient.Sale.SalePreferStatDetailAction action = ((CarpaClient.Sale.SalePreferStatDetailAction)(this.Action));
    base.Loading += new System.EventHandler(action.doFormLoading);
    // this.grid must be assigned above before these subscriptions, because += on a still-null
    // field would throw NullReferenceException.
    this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
    // RowMouseEnter uses the generic handler type, so doRowMouseEnter receives
    // DataGridRowMouseEnterEventArgs instead of plain EventArgs.
    this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
    this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
    __button1.Click += new System.EventHandler(action.doShowBill);
}

        
        
		}
}
