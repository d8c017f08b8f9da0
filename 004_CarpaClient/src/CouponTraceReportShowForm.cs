/*
 * Binds a coupon trace report form to CouponTraceReportShowAction. It looks up three labels, a
 * grid, a print spacer and two buttons by name. It then routes the grid's row events and both
 * button clicks to the action's handlers.
 */
namespace CarpaClient
{
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;


    public class CouponTraceReportShowForm : Form
    {
        internal Label lblName;
        internal Label lblCode;
        internal Label lblTime;
        internal RFGrid grid;
        internal HSpacer printPannel;

        /// <summary>
        /// The lookups come first because each subscription below needs the control reference that
        /// its lookup returns.
        /// </summary>
        protected override void InitializeAction()
        {
            this.lblName = base.GetControl<Label>("lblName");
            this.lblCode = base.GetControl<Label>("lblCode");
            this.lblTime = base.GetControl<Label>("lblTime");
            this.grid = base.GetControl<RFGrid>("grid");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            CouponTraceReportShowAction action = (CouponTraceReportShowAction)base.Action;
            // Double-clicking a row and clicking __button2 both call doSearchBill, so both paths
            // run the same handler.
            this.grid.RowDoubleClick += new EventHandler(action.doSearchBill);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            __button1.Click += new EventHandler(action.doQuery);
            __button2.Click += new EventHandler(action.doSearchBill);
        }

    }
}
