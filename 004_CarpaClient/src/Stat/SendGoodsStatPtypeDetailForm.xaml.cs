/*
 * Looks up a report detail form's named controls into fields and routes grid and button events to
 * its action object. Opening a bill is reachable from both a grid row double-click and the
 * btnShowBill button, which share one handler.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Stat;

namespace CarpaClient.Stat
{
    public class SendGoodsStatPtypeDetailForm : Form
    {
        /// <summary>
        /// Fields stay null until InitializeAction fills them; they are internal so other types in
        /// this assembly can reach them.
        /// </summary>
        internal Label lblReport;
        internal Label lbldata;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal ReportAction tReport;
        internal HSpacer printPannel;
        internal Button btnShowBill;
        internal Button btnFilter;
        internal Button btnBillType;

        public SendGoodsStatPtypeDetailForm()
        {
        }

        protected override void InitializeAction()
        {

            this.lblReport = this.GetControl<Label>("lblReport");
            this.lbldata = this.GetControl<Label>("lbldata");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<ReportAction>("tReport");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnShowBill = this.GetControl<Button>("btnShowBill");
            this.btnFilter = this.GetControl<Button>("btnFilter");
            this.btnBillType = this.GetControl<Button>("btnBillType");

            // The cast fails if Action holds an object of another type, and every lookup above
            // must have found its control, because each subscription below dereferences its field.
            SendGoodsStatPtypeDetailAction form = (SendGoodsStatPtypeDetailAction)this.Action;
            this.grid.AfterDataBind += form.doAfterDataBind;
            this.grid.RowRendering += form.doRowRendering;
            this.grid.RowDoubleClick += form.doShowBill;
            this.grid.RowMouseEnter += form.doRowMouseEnter;
            this.btnShowBill.Click += form.doShowBill;
            this.btnFilter.Click += form.doFilter;
            this.btnBillType.Click += form.doBillType;
        }
    }
}
