/*
 * Three layout controls, each rendering a wrapper element and publishing its settings to a client
 * script type of the same name. VSplitter renders a one-cell table holding a triangle span and
 * passes its mode and left/right target names. HSplitter renders a plain div and passes its
 * up/down target names. StatusBar renders a hidden div containing a floated handle, an indented
 * body and a clearing div.
 */
using System;

namespace Galbenia.Web.Script.UI
{
	public class VSplitter : WebControlEx
	{
		#region override
		protected override string GetCssClass()
		{
			return "VSplitter";
		}
		protected override string GetScriptTypeName()
		{
			return "VSplitter";
		}
		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);
			writer.WriteBeginTable();
			writer.WriteTableAttribute();
        }

		protected override void EndRender(HtmlTextWriter writer)
		{
			// After the base work, this writes a row, a full-height cell and a LeftTriangle span.
			// The four end tags close the span, cell, row and the table opened in BeginRender.
			base.EndRender(writer);
			writer.WriteBeginTr();
			writer.WriteBeginTd();
			writer.WriteHeightAttribute("100%");
			writer.WriteBeginSpan();
			writer.WriteClassAttribute("LeftTriangle");
			writer.WriteEndTag();
			writer.WriteEndTag();
			writer.WriteEndTag();
			writer.WriteEndTag();
		}

		private SplitterMode mode = SplitterMode.HideLeft;

        public SplitterMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}

        string forLeft;
		public string ForLeft
		{
            get { return forLeft; }
            set { forLeft = value; }
		}

        string forRight;
		public string ForRight
		{
            get { return forRight; }
            set { forRight = value; }
		}

		protected override void InitScript()
		{
			base.InitScript();
			// The mode defaults to HideLeft, and the left and right target names are passed
			// through as given.
			AddScriptProperty("mode", mode, SplitterMode.HideLeft);
			AddScriptProperty("forLeft", forLeft);
			AddScriptProperty("forRight", forRight);
		}
		#endregion
	}
    
	public class HSplitter : WebControlEx
	{
		#region override
		protected override string GetCssClass()
		{
			return "HSplitter";
		}
		protected override string GetScriptTypeName()
		{
			return "HSplitter";
		}
		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);
			writer.WriteBeginDiv();
        }

		protected override void EndRender(HtmlTextWriter writer)
		{
			base.EndRender(writer);
			writer.WriteEndTag();
        }
      
        string forUp;
		public string ForUp
		{
            get { return forUp; }
            set { forUp = value; }
		}
        
        string forDown;
		public string ForDown
		{
            get { return forDown; }
            set { forDown = value; }
		}

		protected override void InitScript()
		{
			base.InitScript();
			AddScriptProperty("forUp", forUp);
			AddScriptProperty("forDown", forDown);
		}
		#endregion
	}

    [ChildType(new Type[] { }, TypeName = "Control")]
	public class StatusBar : WebControlEx
	{
		
		private const string cStatusBar = "StatusBar";
		#region override
		protected override string GetCssClass()
		{
			return cStatusBar;
		}
		protected override string GetScriptTypeName()
		{
			return cStatusBar;
		}
		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);
			writer.WriteBeginDiv();
        }

		protected override void EndRender(HtmlTextWriter writer)
		{
			// Marks the style hidden before base.EndRender runs, so the bar starts hidden whatever
			// style was set earlier.
			Style.Hidden = true;
			base.EndRender(writer);
			writer.WriteBeginDiv();
			writer.WriteClassAttribute("StatusBarHandle");
			writer.WriteStyleAttribute("float:left");
			writer.WriteEndTag();
			writer.WriteBeginDiv();
			writer.WriteStyleAttribute("margin-left:13px");
			// The body content is written inside the div offset by 13px from the left, beside the
			// floated handle. The following clear:both div keeps the outer div around the float.
			InvokeBody(writer);
			writer.WriteEndTag();
			writer.WriteBeginDiv();
			writer.WriteStyleAttribute("clear:both");
			writer.WriteEndTag();
			writer.WriteEndTag();
		}
        
        // Reads and writes Style.Height directly, so it holds no separate state.
        public int Height
		{
			get { return Style.Height; }
			set { Style.Height = value; }
		}
		#endregion


	}
}
