using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Logistics
{
    /// <summary>
    /// The shelving KPI report a layer down (UpShelvesKPI_LineAction), laid out as the picking
    /// KPI's line form: a row double-click or the button drills to the bills.
    /// </summary>
    public class UpShelvesKPI_LineForm : Form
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
            UpShelvesKPI_LineAction action = (UpShelvesKPI_LineAction)Action;
            grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new EventHandler(action.doShowDetail);
        }
    }
}
