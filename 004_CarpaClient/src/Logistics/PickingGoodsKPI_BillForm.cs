/*
 * Looks up the form's two date labels, grid and button by name, stores them in fields, and routes
 * the grid and button events to handlers on a PickingGoodsKPI_BillAction.
 */
namespace CarpaClient.Logistics
{
    using Galbenia.Windows.Controls;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;
    using CarpaClient.Logistics;
    using CarpaClient.Utils;
    using System;

    public class PickingGoodsKPI_BillForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal XWGrid grid;
        internal Button btnShowBill;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnShowBill = base.GetControl<Button>("btnShowBill");
            PickingGoodsKPI_BillAction action = (PickingGoodsKPI_BillAction)this.Action;
            // A row double-click and a btnShowBill click both reach doShowBill, with the grid or
            // the button as sender, so the handler must not depend on which one fired.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.btnShowBill.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
