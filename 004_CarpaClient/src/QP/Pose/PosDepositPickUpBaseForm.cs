/*
 * Fetches date labels, two text labels and a grid, then routes three events to
 * PosDepositPickUpBaseAction: the grid's AfterDataBind runs doBindHistoryData, __button1 runs
 * doGridPagerRefresh and __button2 runs doShowBill.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// 押金提取断单
    /// </summary>
    public class PosDepositPickUpBaseForm : Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel stype;
        internal Galbenia.Windows.Controls.TextLabel StockName;
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            StockName = base.GetControl<Galbenia.Windows.Controls.TextLabel>("StockName");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The two unnamed buttons are locals used only for wiring below.
            Galbenia.Windows.Controls.Button refreshButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button showBillButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            PosDepositPickUpBaseAction action = (PosDepositPickUpBaseAction)base.Action;
            // doBindHistoryData is tied to the grid's own AfterDataBind event rather than to a
            // button, so the grid decides when it runs.
            grid.AfterDataBind += action.doBindHistoryData;
            refreshButton.Click += action.doGridPagerRefresh;
            showBillButton.Click += action.doShowBill;
        }
    }
}
