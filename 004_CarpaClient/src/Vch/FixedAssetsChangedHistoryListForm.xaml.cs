/*
 * Connects a history list grid and its toolbar to a FixedAssetsChangedHistoryListAction: the grid,
 * a report action and five buttons are stored in fields, and a multi-select column inside the grid
 * is fetched into a local. Seven events are then routed to separate handlers. A grid double-click
 * goes to doDobleClick, and changes in the selection column go to doSelectedChange.
 */
namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;

    public class FixedAssetsChangedHistoryListForm : Form
    {
        internal XWGrid grid;
        internal ReportAction FixedAssetsChangedHistoryList;
        internal Button btnFilter;
        internal Button btnBillView;
        internal Button btnVoucherBill;
        internal Button btnVoucherBillView;
        internal Button btnDeletedBill;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            // The column's name string embeds the grid's name. No field keeps the column, so the
            // Change subscription below is its only link to the action.
            MultiSelectColumn multiSelectColumn = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.FixedAssetsChangedHistoryList = base.GetControl<ReportAction>("FixedAssetsChangedHistoryList");
            this.btnFilter = base.GetControl<Button>("btnFilter");
            this.btnBillView = base.GetControl<Button>("btnBillView");
            this.btnVoucherBill = base.GetControl<Button>("btnVoucherBill");
            this.btnVoucherBillView = base.GetControl<Button>("btnVoucherBillView");
            this.btnDeletedBill = base.GetControl<Button>("btnDeletedBill");
            FixedAssetsChangedHistoryListAction action = (FixedAssetsChangedHistoryListAction) base.Action;
            this.grid.RowDoubleClick += new System.EventHandler(action.doDobleClick);
            multiSelectColumn.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doSelectedChange);
            this.btnFilter.Click += new System.EventHandler(action.doFilter);
            this.btnBillView.Click += new System.EventHandler(action.doBillView);
            this.btnVoucherBill.Click += new System.EventHandler(action.doVoucherBill);
            this.btnVoucherBillView.Click += new System.EventHandler(action.doVoucherBillView);
            this.btnDeletedBill.Click += new System.EventHandler(action.doDeletedBill);
        }
    }
}
