namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 弹出式数据表单的三种显示模式枚举值
    /// </summary>
    public enum DressDisplayMode {
        /// <summary>
        /// 显示主表字段标签集合，用于在某些情况下只显示关键字以方便用来选择
        /// </summary>
        Master = 0,

        /// <summary>
        /// 显示字段定义中，属性中带有 Visible=true 的所有显示字段标签页。
        /// </summary>
        Standard = 1,

        /// <summary>
        /// 显示字段定义中，所有字段标签页均显示。
        /// </summary>
        Detail = 2
    }
}
