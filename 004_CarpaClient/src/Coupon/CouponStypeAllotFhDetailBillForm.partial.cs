/*
 * Binds a detail form to CouponStypeAllotFhDetailBillAction. InitializeAction stores a title
 * label, an RFGrid, a print button, a ReportAction and an HSpacer in fields. It wires the grid's
 * double-click and two locally held buttons to the action. The print-related controls get no
 * handler here.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Coupon
{
    public class CouponStypeAllotFhDetailBillForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.PrintBtn = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("PrintBtn");
            this.report = base.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CouponStypeAllotFhDetailBillAction action = (CouponStypeAllotFhDetailBillAction)this.Action;
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            button1.Click += new System.EventHandler(action.doQuery);
            // button2 and a grid row double-click both call doShowBill, so that handler serves two
            // senders, and any change to it affects both paths.
            button2.Click += new System.EventHandler(action.doShowBill);
        }

        internal Galbenia.Windows.Controls.Label lblTitle;

        internal CarpaClient.Controls.RFGrid grid;

        internal Galbenia.Windows.Controls.XWPrintButton PrintBtn;

        internal Galbenia.Windows.Controls.ReportAction report;

        internal Galbenia.Windows.Controls.HSpacer printPannel;
    }
}
