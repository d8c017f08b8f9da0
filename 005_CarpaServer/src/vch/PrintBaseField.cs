using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据打印所用的基本信息：选定仓库或往来单位的记录（打印取其电话、地址等字段，同 BillUtils.GetStockPrintInfo 读的 stock 记录）
    /// </summary>
    public class PrintBaseField
    {
        public enum BaseType
        {
            Stock,
            Btype
        }

        /// <summary>
        /// 仓库（stock）或往来单位（btype）typeid 的记录；无此记录时为空的 HashObject
        /// </summary>
        public IHashObject GetBaseInfo(BaseType baseType, string typeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid ?? "");
                IHashObject row = dbHelper.SelectFirstRow("SELECT * FROM " + (baseType == BaseType.Stock ? "stock" : "btype") + " WHERE typeid = @typeid");
                return row ?? new HashObject();
            }
        }
    }
}
