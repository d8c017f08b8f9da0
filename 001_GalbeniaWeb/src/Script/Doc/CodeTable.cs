/*
 * Renders a styled table and defers its CodeRow children: rows collected by AddRow while the body
 * renders are written after it, each given a stripe colour first.
 */
using System.Collections.Generic;

namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 代码表。
    /// </summary>
    public class CodeTable : Table
    {
        /// <summary>
        /// 渲染本标签开始的部分。
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.WriteTableAttribute(0, 1, 3);
            writer.WriteAttribute("bgcolor", "#b0c7ec");
        }

        private bool hasHeader;

        protected override void AfterInvokeBody(HtmlTextWriter writer)
        {
            base.AfterInvokeBody(writer);

            // A header, which sets HasHeader while the body renders, swaps the stripes: with a
            // header, rows 0, 1, 2 get white, light, white; without one, light, white, light.
            string color1 = hasHeader ? "#ffffff" : "#f7fafd";
            string color2 = hasHeader ? "#f7fafd" : "#ffffff";

            for (int i = 0; i < rows.Count; i++)
            {
                CodeRow row = rows[i];
                row.BgColor = (i % 2 == 0) ? color1 : color2;
                rows[i].RenderTag(writer);
            }
        }

        private List<CodeRow> rows = new List<CodeRow>();

        internal bool HasHeader
        {
            get { return hasHeader; }
            set { hasHeader = value; }
        }

        internal void AddRow(CodeRow row)
        {
            rows.Add(row);
        }
    }
}
