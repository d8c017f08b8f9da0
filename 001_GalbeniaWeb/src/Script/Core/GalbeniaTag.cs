namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// The &lt;jstl:jstl&gt; tag
	/// </summary>
	public class GalbeniaTag : Tag
	{
		/// <summary>
		/// 处理节点功能
		/// </summary>
		/// <param name="writer">启动脚本逻辑的输出流</param>
		public override void DoTag(HtmlTextWriter writer)
		{
			// Only renders its body; it serves as the root element of a script.
			InvokeBody(writer);
		}
	}
}
