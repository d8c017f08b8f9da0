using Carpa.Collections;
using CarpaClient.Vch;

namespace CarpaClient
{
    /// <summary>
    /// 表格行计算：一列改变后按该列重算行内的单价、金额（ClientBillUtils.RowComput）。
    /// </summary>
    public static class GridRowCalculateHandler
    {
        public static void ChangeCloumn(string column, IHashObject rowData)
        {
            ClientBillUtils.RowComput(rowData, column);
        }
    }
}
