/*
 * Describes one function entry by a number, a caption and a limit flag, each kept in a private
 * field and exposed unchanged through a matching property.
 */
namespace CarpaServer.Common
{
    /// <summary>
    /// 功能定义
    /// </summary>
    public class TgpFunction
    {
        /// <summary>
        /// A new instance reads as FunctionNo 0 with IsLimit false until set, and its Caption stays
        /// null.
        /// </summary>
        private int functionNo = 0;
        private string caption;
        private bool isLimit = false;

        #region 构造函数
        /// <summary>
        /// 功能
        /// </summary>
        public TgpFunction()
        {
        }
        #endregion

        public int FunctionNo
        {
            set { this.functionNo = value; }
            get { return this.functionNo; }
        }

        public string Caption
        {
            set { this.caption = value; }
            get { return this.caption; }
        }

        public bool IsLimit
        {
            set { this.isLimit = value; }
            get { return this.isLimit; }
        }
    }
}
