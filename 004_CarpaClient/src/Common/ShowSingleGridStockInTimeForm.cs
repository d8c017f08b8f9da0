/*
 * Hooks a stock grid form to ShowSingleGridStockInTimeAction: loading, cell rendering, cell
 * begin-edit, a number column's changes and the OK button each route to one action handler.
 */
namespace CarpaClient.Common {
    using System;
    using Galbenia.Windows.Controls;

    public class ShowSingleGridStockInTimeForm : Form {
        internal HiddenField billtype;
        internal XWGrid grid;

        protected override void InitializeAction() {
            billtype = base.GetControl<HiddenField>("billtype");
            grid = base.GetControl<XWGrid>("grid");
            // The number column is fetched by its own name, not through grid, so that its Change
            // event can be subscribed directly.
            var __卍grid卍xWNumberColumn1 = base.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            var __okButton1 = base.GetControl<OkButton>("__okButton1");
            var first = (ShowSingleGridStockInTimeAction)Action;
            Loading += first.DoFormLoading;
            grid.CellRendering += first.doCellRendering;
            grid.CellBeginEdit += first.doGridCellBeginEdit;
            __卍grid卍xWNumberColumn1.Change += first.doQtyChange;
            __okButton1.Click += first.DoOk;
        }
}
}
