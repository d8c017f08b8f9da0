/*
 * Plain data carriers for a grid find request. SearchColumn holds the column's data field, type
 * and number display settings. SearchInfo bundles that column with the search text or value, the
 * direction, the starting row and the matching options, so one object describes the whole request.
 */
namespace Galbenia.Web.UI
{
    /// <summary>
    /// Public fields only, with no constructor or logic, so whoever builds the request sets every
    /// value. Unset numbers default to 0 and unset bools to false.
    /// </summary>
    public class SearchColumn
    {
        /// <summary>
        /// 查询的数据字段名称
        /// </summary>
        public string dataField;

        /// <summary>
        /// 列类型
        /// </summary>
        public ColumnType columnType;

        /// <summary>
        /// 小数点位数
        /// </summary>
        public int decimalDigits;

        /// <summary>
        /// 小数点精度
        /// </summary>
        public int decimalScale;

        /// <summary>
        /// 千分位显示
        /// </summary>
        public bool displayThousandSeperator;

        /// <summary>
        /// 数据等于0时，是否显示为空
        /// </summary>
        public bool displayEmptyForZero;
    }

    /// <summary>
    /// 用于传递查找需要的信息
    /// </summary>
    public class SearchInfo
    {
        /// <summary>
        /// 为true时，表示向后查询，为false时，表示向前查询
        /// </summary>
        public bool forward;

        /// <summary>
        /// 开始查询行的
        /// </summary>
        public int startRowIndex;

        /// <summary>
        /// 查询的内容
        /// </summary>
        public string searchText;

        /// <summary>
        /// 需要查找的数据
        /// </summary>
        public object searchValue;

        /// <summary>
        /// 查询列
        /// </summary>
        public SearchColumn column;
        /// <summary>
        /// 匹配方式
        /// </summary>
        public bool fullMismatch;
        /// <summary>
        /// 大小写区分方式
        /// </summary>
        public string UpperCaseKind;
    }

}
