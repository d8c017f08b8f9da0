/*
 * Adds registration of the js/controlsEx.js script resource to the object tag's script
 * initialization.
 */
using System.Web.UI;
using Galbenia.Web.UI;

namespace Galbenia.Web.Script.UI
{
	/// <summary>
	/// ObjectTagEx 的摘要说明。
	/// </summary>
	public class ObjectTagEx : ObjectTag
	{
		protected override void InitScript()
		{
			base.InitScript ();

			Page.RegisterGalbeniaScriptResourceInclude("js/controlsEx.js");
		}
	}
}
