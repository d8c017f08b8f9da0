/*
 * Binds a query form's panel, labels, RFGrid, print controls and buttons, then connects five
 * handlers on BuyRequestStateQueryAction. The grid raises row double-click, row mouse enter and
 * after-data-bind events, and two buttons trigger the query and the bill view. A row double-click
 * and btnshow both call doShowBill. The panel, labels, print button and spacer are only stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Buy
{
	public class BuyRequestStateQueryForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.HPanel HPanel;
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel stype;
        /// <summary>
        /// The grid is the RFGrid from CarpaClient.Controls rather than the XWGrid used on the
        /// other detail forms, and this form subscribes to its RowMouseEnter and AfterDataBind
        /// events.
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnshow;

		protected override void InitializeAction()
        {
           this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
           this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
           this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
           this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
           this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
           this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
           this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
           Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
           // Fetching btnshow after button1 has no effect on wiring, because every handler is
           // attached after the cast below.
           this.btnshow = this.GetControl<Galbenia.Windows.Controls.Button>("btnshow");
           BuyRequestStateQueryAction action = (BuyRequestStateQueryAction)Action;
           this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
           // RowMouseEnter is the only grid handler here with typed arguments, so doRowMouseEnter
           // must accept DataGridRowMouseEnterEventArgs.
           this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
           this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
           button1.Click += new EventHandler(action.doQuery);
           // Shares doShowBill with the grid's row double-click, so the handler sees either the
           // grid or the button as sender.
           this.btnshow.Click += new EventHandler(action.doShowBill);
        }
	}
}
