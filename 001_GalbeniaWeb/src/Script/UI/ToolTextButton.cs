/*
 * Text button item. InitScript adds text, showPage and the normal and hover background images to
 * the base client properties. Render draws a one-cell table sized by Width and Height, 70 by 24 by
 * default, with the text centered in it.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	public class ToolTextButton: ToolItem
	{
		private int width = 70;
		private int height = 24;
		private String text;
		private String bgImage;
		private String hoverBgImage;
		private String showPage;


		protected override String GetScriptTypeName()
		{
			return "ToolTextButton";
		}

		protected override void InitScript()
		{
			base.InitScript();
			AddScriptProperty("text", text);
			AddScriptProperty("showPage", showPage);
			AddScriptProperty("bgImage", bgImage);
			AddScriptProperty("hoverBgImage", hoverBgImage);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.WriteBeginTable();
			writer.WriteTableAttribute();

			CssStyleCollection css = new CssStyleCollection();
			css.Width = width;
			css.Height = height;
			css.Cursor = "default";

			// Text is required; the check runs after the table tag has been started.
			if (String.IsNullOrEmpty(text))
				throw new MissingAttributeException("Text");

			// Only the normal background is resolved here as a web resource URL; hoverBgImage is
			// sent to the client as its raw value.
			if(!String.IsNullOrEmpty(bgImage))
			{
				css.BackgroundImageUrl = Page.GetWebResourceUrl(bgImage);
			}

			// The size, cursor and background style goes on the table element, because no row has
			// been opened yet.
			writer.WriteStyleAttribute(css.Value);

			writer.WriteBeginTr();
			writer.WriteBeginTd();
			writer.WriteAlignAttribute(HAlign.Center);


			writer.WriteStyleAttribute("padding-top:2px");

			writer.WriteText(text);
			writer.WriteEndTag();
			writer.WriteEndTag();
			writer.WriteEndTag();
		}

		public String Text
		{
			get { return text; }
			set { text = value; }
		}		

		public String BgImage
		{
			get { return bgImage; }
			set { bgImage = value; }
		}

		public String HoverBgImage
		{
			get { return hoverBgImage; }
			set { hoverBgImage = value; }
		}
		
		public int Width
		{
			get { return width; }
			set { width = value; }
		}
		
		public int Height
		{
			get { return height; }
			set { height = value; }
		}

		public String ShowPage
		{
			get { return showPage; }
			set { showPage = value; }
		}
	}	
}
