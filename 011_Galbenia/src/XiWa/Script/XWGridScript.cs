using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 组合类型
    /// </summary>
    internal enum GroupType
    {
        /// <summary>
        /// 基础信息
        /// </summary>
        XWBaseInfo = 0,
        /// <summary>
        /// 日期
        /// </summary>
        Date = 1
    }

    /// <summary>
    /// 组合状态
    /// </summary>
    [WebType]
    public enum GroupingState
    { 
        /// <summary>
        /// 不组合
        /// </summary>
        None = 0,
        /// <summary>
        /// 展开
        /// </summary>
        Expand = 1, 
        /// <summary>
        /// 关闭
        /// </summary>
        Collapse = 2,
        /// <summary>
        /// 具体信息过滤
        /// </summary>
        BaseInfoFilter = 3
    }
}
