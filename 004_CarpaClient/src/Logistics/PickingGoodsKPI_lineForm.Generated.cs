/*
 * Wires a grid and two date labels to PickingGoodsKPI_lineAction. InitializeAction fetches the
 * controls by name and sends grid row double-clicks and the unnamed button's clicks to the same
 * doShowDetail handler.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Logistics
{
    public class PickingGoodsKPI_lineForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            grid = GetControl<XWGrid>("grid");
            Button __button1 = GetControl<Button>("__button1");
            PickingGoodsKPI_lineAction action = (PickingGoodsKPI_lineAction)Action;
            grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // Shares doShowDetail with the grid double-click, so the button and the row take the
            // same path.
            __button1.Click += new EventHandler(action.doShowDetail);
        }
    }
}
