/*
 * Data-bound text input rendered as an input element with CSS class "Edit". OnChange script text
 * is registered as the client change event. BeginRender writes only the input start and does not
 * call the base. EndRender lets the base output run before the tag is closed.
 */
namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// 数据文本输入框，继承自DataControl
    /// </summary>
    public class DataTextEdit : DataControl
    {
        private string _onChange;

        /// <summary>
        /// 文本内容发生改变时执行的脚本，使用该属性相当于在client脚本中添加了一个事件
        /// </summary>
        public string OnChange
        {
            get { return this._onChange; }
            set { this._onChange = value; }
        }

        /// <summary>
        /// 获取一个唯一的脚本类型名称
        /// </summary>
        protected override string GetScriptTypeName()
        {
            return "DataTextEdit";
        }

        /// <summary>
        /// 获取CSS类
        /// </summary>
        protected override string GetCssClass()
        {
            return "Edit";
        }

        /// <summary>
        /// 添加一个事件
        /// </summary>
        public override void RegisterInitScript(HtmlTextWriter writer)
        {
            base.RegisterInitScript(writer);
            // Added after the base registration; a null OnChange is passed on unchanged.
            this.AddScriptEvent("change", OnChange); //注册界面脚本中用到的事件
        }


        /// <summary>
        /// 开始生成控件内容的函数, 在此可以输出一些控件自己特有的html代码
        /// </summary>
        protected override void BeginRender(HtmlTextWriter writer)
        {
            //生成<input
            writer.WriteBeginInput();
        }

        /// <summary>
        /// //输出包括结束标记的控件
        /// </summary>
        protected override void EndRender(HtmlTextWriter writer)
        {
            // The base runs first, so its output goes into the input before the end tag closes it.
            base.EndRender(writer);
            writer.WriteEndTag();
        }
    }
}
