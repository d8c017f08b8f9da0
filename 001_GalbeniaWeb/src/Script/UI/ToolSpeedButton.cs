/*
 * Speed button item. Render writes a content div holding the text. When an icon is set, it wraps a
 * 16 by 16 image and the non-wrapping text in a one-row table.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	public class ToolSpeedButton: ToolItem
	{
		const String cToolSpeedButton = "ToolSpeedButton";

		private String icon;
		private String text;

		public override String GetCssClass()
		{
			return cToolSpeedButton;
		}

		protected override String GetScriptTypeName()
		{
			return cToolSpeedButton;
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.WriteBeginDiv();
			writer.WriteClassAttribute("ToolSpeedButtonContent");
			Boolean hasIcon = !String.IsNullOrEmpty(icon);
			if (hasIcon)
			{
				writer.WriteBeginTable();
				writer.WriteTableAttribute();

				writer.WriteBeginTr();
				writer.WriteBeginTd();
				RenderImg(writer, null, icon, null, 16, 16);
				writer.WriteEndTag();

				writer.WriteBeginTd();
				writer.WriteAttribute("nowrap", true);
			}
			writer.WriteText(text);
			// These three end tags close the text cell, row and table opened in the icon branch,
			// so both checks must stay in step.
			if (hasIcon)
			{
				writer.WriteEndTag();
				writer.WriteEndTag();
				writer.WriteEndTag();
			}
			writer.WriteEndTag();
		}

		/// <summary>
		/// The tag body runs after the base registration.
		/// </summary>
		public override void RegisterInitScript(HtmlTextWriter writer)
		{
			base.RegisterInitScript(writer);
			InvokeBody(writer);
		}

		public String Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		public String Text
		{
			get { return text; }
			set { text = value; }
		}
	}
}
