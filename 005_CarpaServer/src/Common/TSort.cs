using System.Web;

namespace CarpaServer.Common
{
    /// <summary>
    /// 树形结点结构
    /// </summary>
    public class TSort
    {
        /// <summary>
        /// 父结点索引
        /// </summary>
        public long Farther { get; set; }

        /// <summary>
        /// 左子结点索引
        /// </summary>
        public long LSon { get; set; }

        /// <summary>
        /// 右子结点索引
        /// </summary>
        public long RSon { get; set; }

        /// <summary>
        /// 结点值
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// 字符值
        /// </summary>
        public string szValue { get; set; }
    }
}
