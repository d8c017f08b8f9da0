using System.Collections.Generic;

namespace Galbenia.Web.Script.Content
{
    /// <summary>
    /// The columns of a GridView, in order.
    /// </summary>
    public class ColumnCollection : List<CustomColumn>
    {
    }

    /// <summary>
    /// A column whose body is written as an extra row under each data row of its GridView,
    /// spanning all columns.
    /// </summary>
    public class ExpandableColumn : CustomColumn
    {
        public override void DoTag(HtmlTextWriter writer)
        {
            gridView = GetParent<GridView>();
            gridView.ExpandableColumn = this;
        }

        /// <summary>
        /// Written only through RenderChild, never as a cell of its own.
        /// </summary>
        protected override void DoRender(HtmlTextWriter writer)
        {
            InvokeBody(writer);
        }

        internal void RenderChild(HtmlTextWriter writer, string rowCssClass, int columnCount)
        {
            writer.WriteBeginTr();
            writer.WriteClassAttribute(rowCssClass);
            writer.WriteBeginTd();
            writer.WriteAttribute("colspan", columnCount);
            InvokeBody(writer);
            writer.WriteEndTag();
            writer.WriteEndTag();
        }
    }
}
