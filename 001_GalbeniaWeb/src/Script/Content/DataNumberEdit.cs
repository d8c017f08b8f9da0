namespace Galbenia.Web.Script.Content
{
    /// <summary>
    /// 数字框
    /// </summary>
    public class DataNumberEdit : DataTextEdit
    {
        private Galbenia.Web.Script.UI.NumberType numberType;

        /// <summary>
        /// 默认绘制控件
        /// </summary>
        protected override void DoRender(HtmlTextWriter writer)
        {
            // RaiseRender opens the element; the attributes below are written onto it before it is
            // closed.
            this.RaiseRender(writer);
            // 输出 EditType 属性
            writer.WriteAttribute("EditType", "NumberEdit");
            // 输出 NumberType 属性
            writer.WriteAttribute("NumberType", ((int)NumberType).ToString());
            //输出 html 的关闭段
            writer.WriteEndTag();
        }

        /// <summary>
        /// 数字类型
        /// </summary>
        public Galbenia.Web.Script.UI.NumberType NumberType
        {
            get { return this.numberType; }
            set { this.numberType = value; }
        }
    }
}
