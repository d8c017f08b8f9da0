using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 表示XWGrid的查询列的字段数据类型的枚举
    /// </summary>
    [WebType]
    public enum XWFieldType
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
        /// 日期。
        /// </summary>
        Date,
        /// <summary>
        /// 自定义基础信息。
        /// </summary>
        CustomBaseInfo,
        /// <summary>
        /// 复选框。
        /// </summary>
        CheckBox,
        /// <summary>
        /// 下拉框。
        /// </summary>
        DropDown
    }
}
