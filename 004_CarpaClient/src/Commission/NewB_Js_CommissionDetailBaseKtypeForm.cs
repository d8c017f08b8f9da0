/*
 * Binds the labels, RFGrid, print button, ReportAction and an HSpacer of a commission detail
 * report to fields, and routes events to NewB_Js_CommissionDetailBaseKtypeAction. Loading goes to
 * doFormLoading. The grid's row double-click and __button1 both go to doShowBill, its mouse-enter
 * goes to RowMouseEnter, and its AfterDataBind goes to doAfterDataBind.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Commission {
    public class NewB_Js_CommissionDetailBaseKtypeForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        internal Galbenia.Windows.Controls.Label lbltitle;
        /// <summary>
        /// NqtyLbl and Nqty are separate Label controls. Both are fetched by name, and this method
        /// sets neither text.
        /// </summary>
        internal Galbenia.Windows.Controls.Label NqtyLbl;
        internal Galbenia.Windows.Controls.Label Nqty;
        internal Galbenia.Windows.Controls.Label costTotal;
        internal Galbenia.Windows.Controls.Label costTotal100;
        internal Galbenia.Windows.Controls.Label lblData;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;
        /// <summary>
        /// printPannel is bound as an HSpacer, the type GetControl is asked for, whatever its name
        /// suggests.
        /// </summary>
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.lbltitle = base.GetControl<Galbenia.Windows.Controls.Label>("lbltitle");
            this.NqtyLbl = base.GetControl<Galbenia.Windows.Controls.Label>("NqtyLbl");
            this.Nqty = base.GetControl<Galbenia.Windows.Controls.Label>("Nqty");
            this.costTotal = base.GetControl<Galbenia.Windows.Controls.Label>("costTotal");
            this.costTotal100 = base.GetControl<Galbenia.Windows.Controls.Label>("costTotal100");
            this.lblData = base.GetControl<Galbenia.Windows.Controls.Label>("lblData");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // The cast throws InvalidCastException if Action is not a
            // NewB_Js_CommissionDetailBaseKtypeAction.
            var action = (NewB_Js_CommissionDetailBaseKtypeAction)this.Action;

            base.Loading += new System.EventHandler(action.doFormLoading);

            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            // The handler here is named RowMouseEnter, without the do prefix used by the other
            // forms' doRowMouseEnter.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            // AfterDataBind is subscribed in this form only, among the forms shown.
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            __button1.Click += new System.EventHandler(action.doShowBill);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
