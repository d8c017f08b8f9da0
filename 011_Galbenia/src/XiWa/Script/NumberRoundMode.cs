using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 取整数方式
    /// </summary>
    public enum NumberRoundMode
    {
        /// <summary>
        /// 四舍五入。
        /// </summary>
        Normal,
        /// <summary>
        /// 进位。
        /// </summary>
        Ceiling,
        /// <summary>
        /// 去尾。
        /// </summary>
        Floor
    }

}
