/*
 * Renders its body inside a div with class "Answer"; the final WriteEndTag closes that div.
 */
namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 回答。
    /// </summary>
    public class Answer : LiteralTag
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.WriteBeginDiv();
            writer.WriteClassAttribute("Answer");
            InvokeBody(writer);
            writer.WriteEndTag();
        }
    }
}
