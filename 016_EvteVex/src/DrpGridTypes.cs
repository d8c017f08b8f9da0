using System;
using Galbenia.Web.Script;

namespace EvteVex
{
    /// <summary>
    /// DRP基础表格的枚举类型
    /// 比如，基础表格的展开类型（展开按钮在列表中显示的位置）	
    /// </summary>
    [Serializable]
    public sealed class DrpGridTypes
    {
        #region 基础表格的枚举类型

        /// <summary>
        /// 基础表格的展开类型（展开按钮在列表中显示的位置）	
        /// </summary>
        public enum ExpandType : uint
        {
            /// <summary>
            /// 显示在列表头部，如总店出库单
            /// </summary>
            Master = 1,
            /// <summary>
            /// 显示在列表尾部，如销售单
            /// </summary>
            Standard = 2,
            /// <summary>
            /// 显示在尾部，但以表格方式展示信息
            /// </summary>
            Detail = 3
        }

        #endregion
    }
}
