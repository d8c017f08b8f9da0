/*
 * Writes a script include tag for the packaged Silverlight paint script, resolved to a resource
 * URL through the page info.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;


namespace Galbenia.Web.Script.Content
{
	public class SilverlightHtmlPaint : Tag
	{
		public override void DoTag(HtmlTextWriter writer)
		{
			writer.WriteScriptInclude(context.PageInfo.GetGalbeniaWebResourceUrl("UI/Silverlight/Paint.js"));
		}
	}
}
