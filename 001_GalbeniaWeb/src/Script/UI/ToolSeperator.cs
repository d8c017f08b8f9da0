/*
 * Separator item. The shared static RenderSeperator writes a cell that wraps a classed div, whose
 * inline style carries an optional background image and any positive width and height.
 */
using System.Web.UI;
using System;

namespace Galbenia.Web.Script.UI
{
	public class ToolSeperator: ToolItem
	{
		protected override void Render(HtmlTextWriter writer)
		{
			// The standalone separator passes no page or background image, so the background
			// branch, which needs the page, is not taken.
			RenderSeperator(writer, Visible, "ToolSeperator", null, null, 0, 0);
		}

		internal static void RenderSeperator(HtmlTextWriter writer, Boolean visible, String className, PageTag page, String bgImage, Int32 width, Int32 height)
		{			
			writer.WriteBeginTd();
			writer.WriteVisibleAttribute(visible);
			writer.WriteBeginDiv();
			writer.WriteClassAttribute(className);
			CssStyleCollection css = new CssStyleCollection();
			if (!String.IsNullOrEmpty(bgImage))
				css.BackgroundImageUrl = page.GetWebResourceUrl(bgImage);
			// Zero or negative sizes leave the dimension out of the style.
			if (width > 0)
				css.Width = width;
			if (height > 0)
				css.Height = height;
			writer.WriteStyleAttribute(css.Value);
			writer.WriteEndTag();
			writer.WriteEndTag();			
		}
	}
}
