using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Vch;

namespace CarpaClient
{
    /// <summary>
    /// 表格行计算：GridRowData 是一行数据的副本（FromHash 取行、FillHash 写回行），
    /// 在副本上按改变的列重算（GridCalculateHelper，ClientBillUtils.RowComput 的各步）。
    /// </summary>
    public static class CalculateHandler
    {
        /// <summary>
        /// 一行表格数据的副本。
        /// </summary>
        public class GridRowData
        {
            private readonly IHashObject row = new HashObject();

            internal IHashObject Row
            {
                get { return row; }
            }

            /// <summary>
            /// 辅助数量：数量按商品的各单位分开的文字（"2箱3个"）。
            /// </summary>
            public string mixqty
            {
                get { return row.GetValue<string>("mixqty", string.Empty); }
                set { row["mixqty"] = value; }
            }

            public void FromHash(IHashObject data)
            {
                foreach (KeyValuePair<string, object> entry in data)
                {
                    row[entry.Key] = entry.Value;
                }
            }

            public void FillHash(IHashObject data)
            {
                foreach (KeyValuePair<string, object> entry in row)
                {
                    data[entry.Key] = entry.Value;
                }
            }
        }

        /// <summary>
        /// 按商品的多单位把行的数量（基本单位）分成大单位、小单位数量：mixqty 及 baseqty、secqty1、secqty2。
        /// </summary>
        public static void ToQtyMix(GridRowData rowData)
        {
            ClientBillUtils.SetMixQty(rowData.Row, rowData.Row.GetValue<string>("ptypeid", string.Empty),
                rowData.Row.GetValue<decimal>("qty", 0));
        }

        /// <summary>
        /// 数量改变后重算行的单价、金额。
        /// </summary>
        public static void CalculateRowData(IHashObject data)
        {
            ClientBillUtils.RowComput(data, "qty");
        }
    }

    /// <summary>
    /// 表格行副本（CalculateHandler.GridRowData）的一列改变后的重算。
    /// </summary>
    public static class GridCalculateHelper
    {
        public static void QtyChange(CalculateHandler.GridRowData rowData)
        {
            ClientBillUtils.RowComput(rowData.Row, "qty");
        }

        public static void PriceChange(CalculateHandler.GridRowData rowData)
        {
            ClientBillUtils.RowComput(rowData.Row, "price");
        }

        public static void DiscountChange(CalculateHandler.GridRowData rowData)
        {
            ClientBillUtils.RowComput(rowData.Row, "discount");
        }
    }
}
