// Written after DraftBillInputAction's order-list handlers (its doCellBeginEdit, doLineTop, doLineDown,
// moved here unchanged), shared by the query input pages whose order grid (OrderListGrid) they serve:
// DraftBillInputAction and BillIndexAuditInputAction.
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 查询条件页的调单排序表（OrderListGrid）：增加行、上移、下移
    /// </summary>
    public static class BillQueryOrderList
    {
        public static void CellBeginEdit(XWGrid grid, DataGridCellBeginEditEventArgs e)
        {
            // A null row means a new line is being added. It gets ascending order and a 1-based
            // orderid, so editing row 0 gives orderid 1.
            if (e.RowData == null)
            {
                //增加行
                IHashObject newHash = new HashObject();
                newHash["orderby"] = "asc";
                newHash["orderid"] = e.RowIndex + 1;
                grid.ModifyRowData(e.RowIndex, newHash, true);
            }
        }

        public static void LineTop(XWGrid grid, IList orderList)
        {
            // Grid rows and saved rows must match one-to-one. Otherwise the index arithmetic below
            // would pair the wrong rows.
            UIUtils.CheckError(grid.RowCount != orderList.Count, "列表中某些排序行数据不完整，不允许此操作，请确认！");
            int index = grid.SelectedRowIndex;

            // Row 0 cannot move up.
            if (index > 0)
            {
                int tempIndex = index;
                if (index > orderList.Count)
                {
                    index = orderList.Count - 1;
                }
                IHashObject selectedData = grid.SelectedRowData;
                IHashObject topData = orderList[index - 1] as HashObject;
                // Moving up swaps orderid with the row above. For example, rows with ids 3 and 2
                // end up as 2 and 3, and the selection follows the moved row.
                selectedData["orderid"] = selectedData.GetValue<int>("orderid") - 1;
                grid.ModifyRowData(index - 1, selectedData, true);
                topData["orderid"] = topData.GetValue<int>("orderid") + 1;
                grid.ModifyRowData(index, topData, true);
                grid.SelectedRowIndex = index - 1;
                if (tempIndex > orderList.Count)
                {
                    grid.DeleteRow(tempIndex);
                }
            }
        }

        public static void LineDown(XWGrid grid, IList orderList)
        {
            UIUtils.CheckError(grid.RowCount != orderList.Count, "列表中某些排序行数据不完整，不允许此操作，请确认！");
            int index = grid.SelectedRowIndex;

            // The last grid row cannot move down.
            if (index >= 0 && index + 1 < grid.RowCount)
            {
                if (orderList == null || orderList.Count <= 0) return;

                IHashObject selectedData = grid.SelectedRowData;
                // This also stops the move when the selection is the last saved row, since there
                // is no saved row below it to swap with.
                UIUtils.CheckError(index == orderList.Count - 1, "已是最后，不需要下移");
                IHashObject downData = orderList[index + 1] as HashObject;
                // Moving down swaps orderid with the row below. For example, 2 and 3 become 3 and
                // 2, and the selection follows the moved row.
                selectedData["orderid"] = selectedData.GetValue<int>("orderid") + 1;
                grid.ModifyRowData(index + 1, selectedData, true);
                downData["orderid"] = downData.GetValue<int>("orderid") - 1;
                grid.ModifyRowData(index, downData, true);
                grid.SelectedRowIndex = index + 1;
            }
        }
    }
}
