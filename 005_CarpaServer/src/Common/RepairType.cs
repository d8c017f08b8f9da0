namespace CarpaServer.Common
{
    using Galbenia.Web.Ajax;
    /// <summary>
    /// 报修服务类型

    /// </summary>
    [WebType]
    public enum RepairType
    {
        /// <summary>
        /// 正常流程

        /// </summary>
        Normally = 0,
        /// <summary>
        /// 特殊定制

        /// </summary>
        Bespoke = 1
    }
}
