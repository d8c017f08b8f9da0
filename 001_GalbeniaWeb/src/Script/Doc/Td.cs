/*
 * Writes an HTML td element with width, align and valign attributes taken from its properties.
 * Align and VAlign default to Left and Middle, so both are passed to the writer even when the
 * script sets neither.
 */
using System;

namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 表格单元格。
    /// </summary>
    public class Td : SimpleHtmlTag
    {
        private String width;
        private HAlign align = HAlign.Left;
        private VAlign vAlign = VAlign.Middle;

        protected override string GetHtmlTagName()
        {
            return "td";
        }

        /// <summary>
        /// 渲染本标签开始的部分。
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            // Width is written before the alignment attributes, and all of these come before
            // class, style and title, which HtmlTag.EndRender adds.
            writer.WriteWidthAttribute(width);
            writer.WriteAlignAttribute(align);
            writer.WriteVAlignAttribute(vAlign);
        }

        public string Width
        {
            get { return width; }
            set { width = value; }
        }

        public HAlign Align
        {
            get { return align; }
            set { align = value; }
        }

        public VAlign VAlign
        {
            get { return vAlign; }
            set { vAlign = value; }
        }
    }
}
