/*
 * Binds a statistics form's controls to its action. InitializeAction first looks up each control
 * by name through GetControl and stores most of them in internal fields. It then casts the form's
 * Action to SendGoodsStatPtypeLineAction and routes these events to the action's handlers: unit
 * changes, grid hover, row rendering, double-clicks and button clicks. Every lookup finishes
 * before any handler is attached.
 */
namespace CarpaClient.Stat
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;

    public class SendGoodsStatPtypeLineForm : Form
    {
        internal Button btnFilterBill;
        internal XWPrintButton btnPrint;
        internal Button btnMx;
        internal HPanel SaleH;
        internal Label lblReport;
        internal XWGrid grid;
        internal Label lbldata;
        internal DropDownEdit unit;
        internal HSpacer printPannel;
        internal ReportAction tReport;

        /// <summary>
        /// With this attribute, the debugger steps over the method by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.lblReport = base.GetControl<Label>("lblReport");
            this.SaleH = base.GetControl<HPanel>("SaleH");
            this.lbldata = base.GetControl<Label>("lbldata");
            this.unit = base.GetControl<DropDownEdit>("unit");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<ReportAction>("tReport");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.btnFilterBill = base.GetControl<Button>("btnFilterBill");
            // This button is kept only as a local, because it is needed just to attach the pager
            // refresh handler below.
            Button button1 = base.GetControl<Button>("__button1");
            this.btnMx = base.GetControl<Button>("btnMx");

            // The cast throws InvalidCastException if Action holds another type, so this form
            // works only with a SendGoodsStatPtypeLineAction.
            SendGoodsStatPtypeLineAction action = (SendGoodsStatPtypeLineAction) this.Action;
            this.unit.Change += new EventHandler(action.doonchange);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // A double-click on a grid row with no next layer and a click on btnMx both call
            // doShowDetail, so the two gestures share one path.
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            this.btnFilterBill.Click += new EventHandler(action.doFilter);
            button1.Click += new EventHandler(action.doGridPagerRefresh);
            this.btnMx.Click += new EventHandler(action.doShowDetail);
        }
    }
}
