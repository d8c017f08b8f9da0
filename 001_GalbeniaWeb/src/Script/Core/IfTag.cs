/*
 * Evaluates its required Test expression as a boolean and writes its body only when the result is
 * true.
 */
namespace Galbenia.Web.Script.Core
{
    /// <summary>
    /// The <CJSL>if</CJSL> tag
    /// </summary>
    public class IfTag : Tag
    {
        private IExpression test;

        /// <summary>
        /// 处理节点功能
        /// </summary>
        /// <param name="writer">启动脚本逻辑的输出流</param>
        public override void DoTag(HtmlTextWriter writer)
        {
            // A missing Test throws instead of being treated as false, unlike Break, where a null
            // test always breaks.
            if (test != null)
            {
                if (test.EvaluateAsBool(context))
                {
                    InvokeBody(writer);
                }
            }
            else
            {
                throw new MissingAttributeException("Test");
            }
        }

        /// <summary>
        /// 测试表达式
        /// </summary>
        public IExpression Test
        {
            get { return test; }
            set { test = value; }
        }
    }
}
