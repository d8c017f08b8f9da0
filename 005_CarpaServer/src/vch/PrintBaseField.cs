using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据打印用的基础资料：仓库或往来单位的资料行（联系人、电话、地址……），客户端存入 ktypeinfo 等打印字段
    /// </summary>
    public class PrintBaseField
    {
        public enum BaseType
        {
            Stock,
            Btype
        }

        /// <summary>
        /// 基础资料表（Stock 或 Btype）中 typeid 的一行，同 BillUtils.GetStockPrintInfo 读仓库的查询；没有时为 null
        /// </summary>
        public IHashObject GetBaseInfo(BaseType baseType, string typeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                return dbHelper.SelectFirstRow("select * from " + (baseType == BaseType.Stock ? "stock" : "btype") + " where typeid=@typeid");
            }
        }
    }
}
