/*
 * Span-based control published as client type ServerStatus. BeginRender opens a span after the
 * base work, and EndRender closes it after the base work. InitScript adds nothing beyond the base.
 */
using System.Management;

namespace Galbenia.Web.Script.UI
{
	public class ServerStatus : WebControlEx
	{
		#region override
		
		private const string cServerStatus = "ServerStatus";
		protected override string GetScriptTypeName()
		{
			return cServerStatus;
		}
		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);
		    writer.WriteBeginSpan();
        }

		protected override void EndRender(HtmlTextWriter writer)
		{
			base.EndRender(writer);
			writer.WriteEndTag();
		}

		protected override void InitScript()
		{
			base.InitScript();
		}

		#endregion
	}
}
