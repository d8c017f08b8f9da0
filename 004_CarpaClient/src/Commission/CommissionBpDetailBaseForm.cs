/*
 * Binds the controls of a commission detail report, including an RFGrid rather than an XWGrid, and
 * routes their events to CommissionBpDetailBaseAction. Form Loading goes to doLoading. The grid
 * sends double-clicks to doShowBill, row hover to RowMouseEnter and AfterDataBind to
 * doAfterDataBind. __button1 goes to doOrder, and __button2 also opens doShowBill.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Commission
{
    public class CommissionBpDetailBaseForm : Form
    {
        internal Label lblReport;
        internal TextLabel lblData;
        internal Label CostTotal;
        internal TextLabel CostTotal00;
        internal RFGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction tReport;
        internal HSpacer printPannel;

        public CommissionBpDetailBaseForm()
        {
        }

        protected override void InitializeAction()
        {
            this.lblReport = this.GetControl<Label>("lblReport");
            this.lblData = this.GetControl<TextLabel>("lblData");
            this.CostTotal = this.GetControl<Label>("CostTotal");
            this.CostTotal00 = this.GetControl<TextLabel>("CostTotal00");
            this.grid = this.GetControl<RFGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<ReportAction>("tReport");
            this.printPannel = this.GetControl<HSpacer>("printPannel");

            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");

            CommissionBpDetailBaseAction action = (CommissionBpDetailBaseAction)this.Action;
            this.Loading += new EventHandler(action.doLoading);
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            // doAfterDataBind runs each time the grid raises AfterDataBind, so work placed there
            // follows data binding rather than form loading.
            this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
            __button1.Click += new EventHandler(action.doOrder);
            __button2.Click += new EventHandler(action.doShowBill);
        }
    }
}
