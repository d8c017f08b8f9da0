using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;

namespace Galbenia.Web.UI
{
    /// <summary>
    /// 表格列类型枚举。
    /// </summary>
    [WebType]
    public enum ColumnType
    {
        /// <summary>
        /// 文本类型。
        /// </summary>
        Text,
        /// <summary>
        /// 数字类型。
        /// </summary>
        Number
    }
}
