/*
 * Renders a wrapper div that, when AutoPlay is on, holds a zero-size, auto-starting, non-looping
 * embed whose src is Url resolved as a web resource. Url is also passed to a client MediaPlayer
 * object, but only when client script is needed. An empty Url throws MissingAttributeException in
 * BeginRender.
 */
using System.Web.UI;
using Galbenia.Web.Common;
using Galbenia.Common;

namespace Galbenia.Web.Script.UI
{
	public class MediaPlayer: WebControlEx
	{
		private string url;
		private bool autoPlay = true;

		protected override string GetScriptTypeName()
		{
			// Without client script there is no script type, and ClientID returns null, so no
			// client object or id is tied to the control.
			return NeedClientScript ? "MediaPlayer" : null;
		}

		public override string ClientID
		{
			get
			{
				return NeedClientScript ? base.ClientID : null;
			}
		}

		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);
			if (string.IsNullOrEmpty(url))
				throw new MissingAttributeException("Url");
			writer.WriteBeginDiv();
		}

		protected override void EndRender(HtmlTextWriter writer)
		{
			base.EndRender(writer);
			// With AutoPlay off the div is closed empty.
			if (autoPlay)
			{
				writer.WriteBeginTag("embed");
				writer.WriteAttribute("autostart", true);
				writer.WriteAttribute("loop", false);
				writer.WriteWidthAttribute("0");
				writer.WriteHeightAttribute("0");
				writer.WriteSrcAttribute(context.PageInfo.GetWebResourceUrl(url));
				writer.WriteEndTag();
			}
			writer.WriteEndTag();
		}

		protected override void InitScript()
		{
			base.InitScript();
			AddScriptProperty("url", url);
		}

		public string Url
		{
			get
			{
				return url;
			}
			set
			{
				url = value;
			}
		}

		public bool AutoPlay
		{
			get
			{
				return autoPlay;
			}
			set
			{
				autoPlay = value;
			}
		}
	}
}
