/*
 * Column that cannot be configured, filtered or sorted, is centred, and is bound to the fixed
 * field "__expand". It also reports allowMultiExpand, false by default, to its script.
 */
namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// 展开列
    /// </summary>
    public class ExpandColumn : Column
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExpandColumn()
        {
            this.AllowConfig = false;
            this.AllowFilter = false;
            this.AllowSort = false;
            this.TextAlign = HAlign.Center;
            // Fixed field name rather than one taken from the data.
            this.DataField = "__expand";
        }

        protected override string GetScriptTypeName()
        {
            return "ExpandColumn";
        }

        protected override void InitScript()
        {
            base.InitScript();
            this.AddScriptProperty("allowMultiExpand", this.allowMultiExpand);
        }

        private bool allowMultiExpand;

        public bool AllowMultiExpand
        {
            get { return this.allowMultiExpand; }
            set { this.allowMultiExpand = value; }
        } 
    }
}
