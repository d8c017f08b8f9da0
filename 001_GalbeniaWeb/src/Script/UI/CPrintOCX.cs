/*
 * Renders only a script include for UI/Report/cprint.js, with its address resolved through
 * Page.GetGalbeniaWebResourceUrl.
 */
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	/// <summary>
	/// CPrintOCX 的摘要说明。
	/// </summary>
	public class CPrintOCX : WebControl
	{
		protected override void Render(HtmlTextWriter writer)
		{
			//注册基本脚本
			writer.WriteScriptInclude(Page.GetGalbeniaWebResourceUrl("UI/Report/cprint.js"));
		}
	}
}
