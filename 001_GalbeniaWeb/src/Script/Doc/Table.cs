/*
 * Writes an HTML table element whose width attribute comes from Width; CodeTable adds its own
 * attributes after these.
 */
using System;

namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 表格。
    /// </summary>
    public class Table : SimpleHtmlTag
    {
        private String width;

        protected override string GetHtmlTagName()
        {
            return "table";
        }

        /// <summary>
        /// 渲染本标签开始的部分。
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.WriteWidthAttribute(width);
        }

        public string Width
        {
            get { return width; }
            set { width = value; }
        }
    }
}
