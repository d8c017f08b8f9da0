/*
 * Large tool bar button. InitScript adds text and showPage to the base item's client properties,
 * and Render draws a 24 by 24 icon with an optional caption below it.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	public class LargeToolButton: ToolItem
	{
		const String cLargeToolButton = "LargeToolButton";

		private String icon;
		private String text;
		private String showPage;

		public override String GetCssClass()
		{
			return cLargeToolButton;
		}

		protected override String GetScriptTypeName()
		{
			return cLargeToolButton;
		}

		protected override void InitScript()
		{
			base.InitScript();
			AddScriptProperty("text", text);
			AddScriptProperty("showPage", showPage);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			// Only the icon is passed, with no image source or skin image, so an empty Icon makes
			// RenderImg throw MissingAttributeException.
			RenderImg(writer, null, icon, null, 24, 24);
			// The line break and caption div are written only for non-empty text; otherwise the
			// button shows just the icon.
			if(!String.IsNullOrEmpty(text))
			{
				writer.WriteBr();
				writer.WriteBeginDiv();
				writer.WriteClassAttribute("LargeToolButtonText");
				writer.WriteText(text);
				writer.WriteEndTag();
			}
		}

		public String Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		public String Text
		{
			get { return text; }
			set { text = value;  }
		}

		public String ShowPage
		{
			get { return showPage; }
			set { showPage = value; }
		}
	}
}
