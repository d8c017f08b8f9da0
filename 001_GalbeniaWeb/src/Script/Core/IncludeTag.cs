using Galbenia.Common;

namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// The <CJSL>&lt;jstl:include&gt;</CJSL> tag evaluates another ECJSL
	/// file and includes the result in the current script
	/// </summary>
	public class IncludeTag : Tag
	{
		private string url;
		/// <summary>
		/// 处理节点功能
		/// </summary>
		/// <param name="writer">启动脚本逻辑的输出流</param>
		public override void DoTag(HtmlTextWriter writer)
		{
			if (url == null)
			{
				throw new MissingAttributeException("Url");
			}
			// The included script writes into the same writer and shares this context, so
			// variables set there remain visible.
			context.RunScript(url, writer);
		}

		/// <summary>
		/// 要调用脚本的路径
		/// </summary>
		public string Url
		{
			get { return url; }
			set { url = value; }
		}
	}
}
