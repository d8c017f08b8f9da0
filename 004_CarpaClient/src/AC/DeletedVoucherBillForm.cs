/*
 * Wires a voucher grid and four buttons to a DeletedVoucherBillAction. InitializeAction resolves
 * each control through the string key given to GetControl and keeps most of them in internal
 * fields. It then subscribes grid, selection-column and button events, so each user action is
 * handled by the action object.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.AC
{
    public class DeletedVoucherBillForm : Form
    {
        #region 设计器生成的代码
        internal HiddenField StypeID;

        internal XWGrid grid;

        internal Button btnFilter;

        internal Button btnRefresh;

        internal Button btnDeleted;

        internal Button btnDeletedAll;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.StypeID = this.GetControl<HiddenField>("StypeID");

            this.grid = this.GetControl<XWGrid>("grid");
            // The multi-select column is only a local, so its Change subscription to doBillids can
            // happen only in this method.
            MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");

            this.btnFilter = this.GetControl<Button>("btnFilter");

            this.btnRefresh = this.GetControl<Button>("btnRefresh");

            this.btnDeleted = this.GetControl<Button>("btnDeleted");

            this.btnDeletedAll = this.GetControl<Button>("btnDeletedAll");

            var action = (DeletedVoucherBillAction)this.Action;

            this.grid.RowDoubleClick += action.doShowBill;
            // Because doAfterDataBind is attached to AfterDataBind, it runs after the grid has
            // bound its data, not before.
            this.grid.AfterDataBind += action.doAfterDataBind;
            __卍grid卍multiSelectColumn1.Change += action.doBillids;
            this.btnFilter.Click += action.doFilter;
            this.btnRefresh.Click += action.doRefresh;
            this.btnDeleted.Click += action.doDeleted;
            this.btnDeletedAll.Click += action.doDeletedAll;
        }
        #endregion
    }
}
