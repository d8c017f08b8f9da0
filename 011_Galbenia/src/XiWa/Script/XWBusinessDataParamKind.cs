using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 业务数据类型
    /// </summary>
    public enum XWBusinessDataParamKind
    {
        /// <summary>
        /// 文本。
        /// </summary>
        Text, 
        /// <summary>
        /// 数字。
        /// </summary>
        Number, 
        /// <summary>
        /// 选择器。
        /// </summary>
        Selector
    }
}
