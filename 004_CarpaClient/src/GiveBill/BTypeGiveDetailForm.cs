/*
 * Wires a dated detail grid form to BTypeGiveDetailAction: two date labels, an RFGrid, a print
 * button and a spacer are fetched into internal fields, then grid double-click, mouse enter and
 * after-bind events plus one unnamed button are routed to the action.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.GiveBill
{
    public class BTypeGiveDetailForm : Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            // The grid is a CarpaClient RFGrid, so GetControl is asked for that type rather than
            // XWGrid.
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");            
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            BTypeGiveDetailAction action=(BTypeGiveDetailAction) this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
			// Shares doShowBill with row double-click, so the button and a double-click run the
			// same handler.
			button1.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
