using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据联查：当前单据(PageParams 的 billtype、billnumberid)的上游、下游单据，按单据类型分页列出；
    /// 红字单据按单据列表的颜色显示，无成本权限时金额显示为****，"查看单据"打开最后取得焦点的表格中选中的单据。
    /// </summary>
    public class BillUniteSearchAction : PageAction<BillUniteSearchForm, BillUniteSearchServiceProxy>
    {
        /// <summary>最后取得焦点的单据表格</summary>
        private DataGrid focusedGrid;

        public BillUniteSearchAction(BillUniteSearchForm form)
            : base(form)
        {
        }

        public BillUniteSearchAction()
        {
        }

        protected override BillUniteSearchForm CreateForm()
        {
            return GamlReader.LoadForm<BillUniteSearchForm>("Vch/BillUniteSearch.gaml");
        }

        /// <summary>
        /// 红字单据的行颜色(同单据列表)
        /// </summary>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        /// <summary>
        /// 无成本权限时金额显示为****
        /// </summary>
        public void doNoCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (!Limit.LIMIT_CHECKCOSTPRICE && e.RowData != null)
            {
                e.Text = "****";
            }
        }

        /// <summary>
        /// 表格绑定后：无成本权限时金额列的合计也显示为****
        /// </summary>
        public void doSetRelaceText(object sender, EventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (grid == null || Limit.LIMIT_CHECKCOSTPRICE) return;
            foreach (Column column in grid.Columns)
            {
                if (column is XWNumberColumn && !string.IsNullOrEmpty(column.DataField)
                    && (column.DataField.Contains("total") || column.DataField.Contains("price")))
                {
                    column.FooterReplaceText = "****";
                }
            }
        }

        /// <summary>
        /// 记住取得焦点的表格
        /// </summary>
        public void doGetFocus(object sender, EventArgs e)
        {
            focusedGrid = sender as DataGrid;
        }

        /// <summary>
        /// 查看单据：打开选中的单据
        /// </summary>
        public void Btn_CheckTheOldBill(object sender, EventArgs e)
        {
            IHashObject row = focusedGrid == null ? null : focusedGrid.SelectedRowData;
            if (row == null || row.Count == 0) return;
            new ShowBillTraveler().ShowBill(row);
        }
    }
}
