using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// 门店销售明细 (PosStoreSaleDetailsBaseAction), in the form of PosSaleBaseForm: the period and the
    /// branch and store labels above the grid; __button1 asks for new conditions, btnShowRedBill
    /// shows or hides the red-word bills, and red-word rows are coloured.
    /// </summary>
    public class PosStoreSaleDetailsBaseForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal Label lblStype;
        internal TextLabel StypeName;
        internal TextLabel StockName;
        internal XWGrid grid;
        internal Button btnShowRedBill;

        protected override void InitializeAction()
        {
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            lblStype = GetControl<Label>("lblStype");
            StypeName = GetControl<TextLabel>("StypeName");
            StockName = GetControl<TextLabel>("StockName");
            grid = GetControl<XWGrid>("grid");
            Button refreshButton = GetControl<Button>("__button1");
            btnShowRedBill = GetControl<Button>("btnShowRedBill");

            PosStoreSaleDetailsBaseAction action = (PosStoreSaleDetailsBaseAction)this.Action;
            grid.AfterDataBind += action.doAfterDataBind;
            grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
            refreshButton.Click += action.doGridPagerRefresh;
            btnShowRedBill.Click += action.doShowRedBill;
        }
    }
}
