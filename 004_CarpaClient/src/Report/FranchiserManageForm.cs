/*
 * Looks up the panels, two filter drop-downs, four grids, five action buttons and print controls
 * of a tabbed form, and stores them in fields. It then attaches lifecycle events, one hotkey, both
 * filters, row rendering on the two bill grids and six buttons to FranchiserManageAction. The
 * layout comes in two parallel sets: Filter with BillGrid, and Filter2 with BillGrid2. Each filter
 * has its own change handler, while both bill grids share one rendering handler.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report {
    public class FranchiserManageForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        internal Galbenia.Windows.Controls.VBlock FormPanle;
        internal Galbenia.Windows.Controls.Label PageTitle;
        internal Galbenia.Windows.Controls.PageControl PageControl;
        internal Galbenia.Windows.Controls.HPanel SecongRight;
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        internal GraspControls.GraspGrid BillGrid;
        internal Galbenia.Windows.Controls.HPanel SecongRight2;
        internal Galbenia.Windows.Controls.DropDownEdit Filter2;
        internal GraspControls.GraspGrid BillGrid2;
        internal Galbenia.Windows.Controls.HBlock GridBlock;
        /// <summary>
        /// GoodsGrid and GoodsGrid2 get no handler here, unlike the two bill grids.
        /// </summary>
        internal GraspControls.GraspGrid GoodsGrid2;
        internal GraspControls.GraspGrid GoodsGrid;
        internal Galbenia.Windows.Controls.HPanel BottomLeft;
        internal GraspControls.GraspButton bQuery;
        internal GraspControls.GraspButton bReceived;
        internal GraspControls.GraspButton bRedDashed;
        internal GraspControls.GraspButton bBillView;
        internal GraspControls.GraspButton bDiffAccept;
        internal Galbenia.Windows.Controls.HPanel BottomRightLeft;
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspXWPrintButton Print;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        internal GraspControls.GraspCancelButton Close;
        internal Galbenia.Windows.Controls.HPanel BottomRightRight;

        /// <summary>
        /// Needs this.Action to be a FranchiserManageAction. Otherwise the cast throws
        /// InvalidCastException after every lookup has run but before any handler is attached.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.limit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            // The hotkey is kept only in a local, unlike every other control looked up here, so
            // after this method it is reachable only through its Execute subscription.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            this.FormPanle = base.GetControl<Galbenia.Windows.Controls.VBlock>("FormPanle");
            this.PageTitle = base.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.PageControl = base.GetControl<Galbenia.Windows.Controls.PageControl>("PageControl");
            this.SecongRight = base.GetControl<Galbenia.Windows.Controls.HPanel>("SecongRight");
            this.Filter = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.BillGrid = base.GetControl<GraspControls.GraspGrid>("BillGrid");
            this.SecongRight2 = base.GetControl<Galbenia.Windows.Controls.HPanel>("SecongRight2");
            this.Filter2 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter2");
            this.BillGrid2 = base.GetControl<GraspControls.GraspGrid>("BillGrid2");
            this.GridBlock = base.GetControl<Galbenia.Windows.Controls.HBlock>("GridBlock");
            this.GoodsGrid2 = base.GetControl<GraspControls.GraspGrid>("GoodsGrid2");
            this.GoodsGrid = base.GetControl<GraspControls.GraspGrid>("GoodsGrid");
            this.BottomLeft = base.GetControl<Galbenia.Windows.Controls.HPanel>("BottomLeft");
            this.bQuery = base.GetControl<GraspControls.GraspButton>("bQuery");
            this.bReceived = base.GetControl<GraspControls.GraspButton>("bReceived");
            this.bRedDashed = base.GetControl<GraspControls.GraspButton>("bRedDashed");
            this.bBillView = base.GetControl<GraspControls.GraspButton>("bBillView");
            this.bDiffAccept = base.GetControl<GraspControls.GraspButton>("bDiffAccept");
            this.BottomRightLeft = base.GetControl<Galbenia.Windows.Controls.HPanel>("BottomRightLeft");
            this.Help = base.GetControl<GraspControls.GraspButton>("Help");
            this.Print = base.GetControl<GraspControls.GraspXWPrintButton>("Print");
            this.PrintReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Close = base.GetControl<GraspControls.GraspCancelButton>("Close");
            this.BottomRightRight = base.GetControl<Galbenia.Windows.Controls.HPanel>("BottomRightRight");
            FranchiserManageAction __action = ((FranchiserManageAction)(this.Action));

            #region 注册事件
            // Loading, Closing and Loaded go to separate handlers. The order in which these lines
            // subscribe does not set the order in which the form raises the events.
            base.Loading += __action.DoLoading;
            base.Closing += __action.DoFormClosing;
            base.Loaded += __action.DoLoaded;
            __hotkey1.Execute += __action.DoF5;
            this.Filter.Change += __action.DoFilterChange;
            // BillGrid and BillGrid2 share DoBillGridRowRendering, so it runs when rows render in
            // either grid. Any difference in how the two grids are treated must come from the
            // handler's arguments.
            this.BillGrid.RowRendering += __action.DoBillGridRowRendering;
            // Filter2 has its own handler, DoFilterChange2, rather than sharing DoFilterChange, so
            // each filter drives a separate handler.
            this.Filter2.Change += __action.DoFilterChange2;
            this.BillGrid2.RowRendering += __action.DoBillGridRowRendering;
            this.bQuery.Click += __action.DoQuery;
            this.bReceived.Click += __action.DoReceived;
            this.bRedDashed.Click += __action.DoRedDashed;
            this.bBillView.Click += __action.DoBillView;
            // DiffAccept is subscribed like the Do-prefixed handlers. The subscription only needs
            // a method whose signature matches the Click event.
            this.bDiffAccept.Click += __action.DiffAccept;
            // Print, PrintReport, Close and all the panels get no subscription in this method.
            this.Help.Click += __action.DoHelp;
            #endregion
        }
    }
}
