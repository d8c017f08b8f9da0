/*
 * Tool item that renders an empty div of fixed pixel width, 6 by default, giving "width:6px".
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	public class ToolSpacer : ToolItem
	{
		private Int32 width = 6;

		protected override void Render(HtmlTextWriter writer)
		{
			writer.WriteBeginDiv();
			writer.WriteStyleAttribute("width:" + width + "px");
			writer.WriteEndTag();
		}

		public Int32 Width
		{	
			get { return width; }
			set { width = value; }
		}
	}
}
