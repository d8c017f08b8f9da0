/*
 * Writes an HTML tr element with no attributes of its own.
 */
namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 表格行。
    /// </summary>
    public class Tr : SimpleHtmlTag
    {
        protected override string GetHtmlTagName()
        {
            return "tr";
        }
    }
}
