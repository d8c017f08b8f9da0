namespace CarpaServer.Base
{
    /// <summary>
    /// 往来单位页面帮助类
    /// </summary>
    public class BtypePageHelper
    {
        /// <summary>
        /// 获取往来单位全路径（同 StockPageHelper.GetPath）
        /// </summary>
        public static string GetPath(string typeId)
        {
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Btype);
        }

        /// <summary>
        /// 往来单位列表的电话、联系人、价格名称（BaseUtils.FormatData），只做一次：往来单位方式的 SearchBase 已给出时原样返回
        /// </summary>
        public static System.Data.DataTable FormatData(System.Data.DataTable table)
        {
            return table.Columns.Contains("linkman") ? table : BaseUtils.FormatData(table);
        }
    }
}
