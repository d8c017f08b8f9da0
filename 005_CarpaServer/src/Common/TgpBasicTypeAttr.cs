/*
 * Holds three strings for a basic-information category attribute (a name, a caption and a
 * parameter name), each stored and returned unchanged by its property with no checking.
 */
namespace CarpaServer.Common
{
    /// <summary>
    /// 基本信息类别属性
    /// </summary>
    public class TgpBasicTypeAttr
    {
        /// <summary>
        /// The empty constructor assigns nothing, so all three fields stay null until set.
        /// </summary>
        private string name;
        private string caption;
        private string paramName;

        #region 构造函数
        /// <summary>
        /// 基本信息类别属性定义
        /// </summary>
        public TgpBasicTypeAttr()
        {
        }
        #endregion

        public string Name
        {
            set { this.name = value; }
            get { return this.name; }
        }

        public string Caption
        {
            set { this.caption = value; }
            get { return this.caption; }
        }

        public string ParamName
        {
            set { this.paramName = value; }
            get { return this.paramName; }
        }
    }
}
