/*
 * Renders a hidden div carrying the "CPrintWriteData" script type. The div opens after base
 * BeginRender and closes after base EndRender.
 */
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	/// <summary>
	/// CPrintWriteData 的摘要说明。
	/// </summary>
	public class CPrintWriteData : WebControlEx
	{
		protected override string GetScriptTypeName()
		{
			return "CPrintWriteData";
		}

		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender (writer);

            writer.WriteBeginDiv();	//CPrintWriteData
		}

		protected override void EndRender(HtmlTextWriter writer)
		{
			// Visibility is cleared before base.EndRender runs, whatever the caller set.
			Style.Visible = false;

			base.EndRender (writer);

			writer.WriteEndTag();
		}
	}
}
