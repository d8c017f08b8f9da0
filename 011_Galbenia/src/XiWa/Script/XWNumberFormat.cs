using Galbenia.Web.Ajax;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 数字格式
    /// </summary>
    [WebType]
    public enum XWNumberFormat
    {
        /// <summary>
        ///  系统句默认格式
        /// </summary>
        Normal,   
        /// <summary>
        /// 会计格式
        /// </summary>
        Account,
        /// <summary>
        /// 不足补零。
        /// </summary>
        ZeroPostfix,
        /// <summary>
        /// 大写会计。
        /// </summary>
        UpperCase,
        /// <summary>
        /// 分号。
        /// </summary>
        Semicolon
    }
}
