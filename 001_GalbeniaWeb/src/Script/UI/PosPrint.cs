/*
 * An object tag with a fixed class id and the "PosPrint" script type that is always rendered
 * hidden.
 */
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	/// <summary>
	/// CPOS 小票打印控件
	/// </summary>
	public class PosPrint : ObjectTagEx
	{
		public PosPrint()
		{
			ClassID = "clsid:9b983936-bb03-4418-9928-2ebf2c34bbc0";
		}

		protected override string GetScriptTypeName()
		{
			return "PosPrint";
		}

		public override void RenderTag(HtmlTextWriter writer)
		{
			Style.Visible = false;
			base.RenderTag(writer);
		}
	}
}
