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
    }
}
