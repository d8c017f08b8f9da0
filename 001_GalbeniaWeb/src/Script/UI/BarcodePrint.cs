/*
 * An object tag with a fixed class id and the "BarcodePrint" script type that first renders a
 * CPrintWriteData control and then renders itself hidden.
 */
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	/// <summary>
	/// 条码打印控件。
	/// </summary>
	public class BarcodePrint : ObjectTagEx
	{
		public BarcodePrint()
		{
			ClassID = "clsid:6cfb0be6-4e16-420c-b91e-b5fb1af37d29";
		}

		protected override string GetScriptTypeName()
		{
			return "BarcodePrint";
		}

		public override void RenderTag(HtmlTextWriter writer)
		{
			// The CPrintWriteData control is rendered ahead of the object tag, not inside it.
			CPrintWriteData cpWriteData = CreateControl<CPrintWriteData>();
			cpWriteData.RenderTag (writer);

			Style.Visible = false;
			base.RenderTag(writer);
		}
	}
}
