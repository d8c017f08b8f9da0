/*
 * A data row that does not render where it appears: DoTag only registers it with the enclosing
 * CodeTable, which renders all rows after its body, setting BgColor for alternating stripes.
 */
namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 普通行。
    /// </summary>
    public class CodeRow : CodeRowBase
    {
        internal const string BgColor1 = "#f7fafd";
        internal const string BgColor2 = "#ffffff";

        public override void DoTag(HtmlTextWriter writer)
        {
            // Throws ScriptTagException when the parent is not a CodeTable.
            Table.AddRow(this);
        }

        /// <summary>
        /// 渲染本标签开始的部分。
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.WriteAttribute("bgcolor", bgColor);
        }

        private string bgColor = BgColor1;

        public string BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }
    }
}
