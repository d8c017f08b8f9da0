/*
 * Text item that is registered on the client as a generic ToolItem. Render builds an inline style
 * from only the font settings that are set.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	public class ToolText: ToolItem
	{
		private String text;
		private Int32 fontSize;
		private String fontColor;
		private Boolean boldFont;

		protected override String GetScriptTypeName()
		{
			return "ToolItem";
		}

		protected override void Render(HtmlTextWriter writer)
		{			
			writer.WriteBeginDiv();
			
			CssStyleCollection css = new CssStyleCollection();
			// A FontSize of 0 and an empty color mean unset and add nothing. A pointer cursor is
			// added only when an OnClick handler exists.
			if (FontSize != 0)
				css.FontSize = FontSize;
			if (!String.IsNullOrEmpty(FontColor))
				css.Color = FontColor;
			if (BoldFont)
				css.BoldFont = BoldFont;
			if (!String.IsNullOrEmpty(OnClick))
				css.Cursor = "pointer";
			writer.WriteStyleAttribute(css.Value);

			writer.WriteText(text);

			writer.WriteEndTag();
		}

		public String Text
		{
			get { return text; }
			set { text = value; }
		}
		
		public Int32 FontSize
		{
			get { return fontSize; }
			set { fontSize = value; }
		}
		
		public String FontColor
		{
			get { return fontColor; }
			set { fontColor = value; }
		}

		public Boolean BoldFont
		{
			get { return boldFont; }
			set { boldFont = value; }
		}
	}
}
