/*
 * Numeric data input that reuses DataTextEdit rendering and events, and adds a numberType property
 * for its client script.
 */
namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// 数字输入框(数据)
    /// </summary>
    public class DataNumberEdit : DataTextEdit
    {
        private NumberType _numberType;

        /// <summary>
        /// 获取一个唯一的脚本类型名称
        /// </summary>
        protected override string GetScriptTypeName()
        {
            // Replaces the base name "DataTextEdit", so the client gets the numeric type.
            return "DataNumberEdit";
        }

        /// <summary>
        /// 注册一个对象的脚本描述。注册的目的是为了生成出来的脚本能够准确构
        /// 造出此对象。
        /// </summary>
        protected override void InitScript()
        {
            base.InitScript();
            // numberType is added after all the properties the base registers.
            this.AddScriptProperty("numberType", this.NumberType); //注册界面脚本中用到的属性
        }

        /// <summary>
        /// 数字的类型
        /// </summary>
        public NumberType NumberType
        {
            get { return this._numberType; }
            set { this._numberType = value; }
        }
    }
}
