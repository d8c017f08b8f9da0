/*
 * A CodeTable header row that renders in place with a fixed bgcolor and bold text, and flags its
 * table so that data rows start their stripes on white.
 */
namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 表头行。
    /// </summary>
    public class CodeHeader : CodeRowBase
    {
        /// <summary>
        /// 渲染本标签开始的部分。
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.WriteAttribute("bgcolor", "#ebf0fa");
            Table.HasHeader = true;
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            Style = "font-weight:bold";
            base.EndRender(writer);
        }
    }
}
