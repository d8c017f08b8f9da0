namespace CarpaServer.Base
{
    /// <summary>
    /// 分支机构（Stype）页面帮助类
    /// </summary>
    internal class StypePageHelper
    {
        /// <summary>
        /// 获取分支机构全路径（同 BtypePageHelper.GetPath）
        /// </summary>
        public static string GetPath(string typeId)
        {
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Stype);
        }
    }
}
