using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Sale
{
    /// <summary>
    /// 销售、采购查询页面共用：按仓库ID取仓库名称，显示在查询结果的表头
    /// </summary>
    public class SaleCxZxCxDataSourceHelper
    {
        /// <summary>
        /// 仓库名称，仓库不存在时为空串
        /// </summary>
        public static string getStockName(string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ktypeid", ktypeid);
                DataRow row = dbHelper.ExecuteFirstRowSQL("select fullname from stock where typeid=@ktypeid");
                return row == null ? string.Empty : row["fullname"].ToString();
            }
        }
    }
}
