/*
 * Binds a summary grid, four hidden fields, a label and a row of buttons to the form, and sends
 * their events to one action object. The grid and the show-bill button share doShowBill, so
 * double-clicking a row that has no next layer and clicking the button lead into the same handler.
 * The grid's other events feed the action for row numbering, row rendering, row hover and the
 * summary load.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Utils;
namespace CarpaClient.Stat
{
    public class BuySummaryDetailedForm : Form
    {
        #region 布局
        /// <summary>
        /// Hidden fields carry values on the form without showing them. They are fetched by name
        /// along with the visible controls.
        /// </summary>
        internal HiddenField userCode;
        internal HiddenField fullName;
        internal HiddenField billType;
        internal HiddenField inputType;
        internal Label lblData;
        internal Controls.RFGrid grid;
        internal XWPrintButton btnPrint;
        internal Button btnRed;
        internal Button btnShowBill;
        internal Button btnBillType;
        internal Button btnFilter;
        internal Button btnOrder;

        protected override void InitializeAction()
        {
            userCode = this.GetControl<HiddenField>("userCode");
            fullName = this.GetControl<HiddenField>("fullName");
            billType = this.GetControl<HiddenField>("billType");
            inputType = this.GetControl<HiddenField>("inputType");
            lblData = this.GetControl<Label>("lblData");
            grid = this.GetControl<Controls.RFGrid>("grid");
            btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            btnRed = this.GetControl<Button>("btnRed");
            btnShowBill = this.GetControl<Button>("btnShowBill");
            btnBillType = this.GetControl<Button>("btnBillType");
            btnFilter = this.GetControl<Button>("btnFilter");
            btnOrder = this.GetControl<Button>("btnOrder");
            // Each lookup above must finish before the subscriptions below, because every
            // subscription reads its field and a null control would throw there. The cast throws
            // InvalidCastException if the form's action is not a BuySummaryDetailedAction.
            BuySummaryDetailedAction action = (BuySummaryDetailedAction)this.Action;

            #region 事件挂钩
            grid.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(action.doGetGridRowNo);
            grid.NonNextLayerDoubleClick += new EventHandler(action.doShowBill);
            grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            grid.SummaryLoaded += new EventHandler(action.doSummaryLoaded);
            btnRed.Click += new EventHandler(action.doRed);
            btnShowBill.Click += new EventHandler(action.doShowBill);
            btnBillType.Click += new EventHandler(action.doBillType);
            btnFilter.Click += new EventHandler(action.doFilter);
            btnOrder.Click += new EventHandler(action.doOrder);
            #endregion
        }
        #endregion

        public BuySummaryDetailedForm()
        {
        }
    }
}
