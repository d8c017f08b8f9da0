using Galbenia.Logging;

namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// A tag which evalutes the bodies of nested when tags
	/// until one of the nested tags has a true test
	/// </summary>
	public class ChooseTag : Tag
	{
		private bool blockEvaluated;
		/// <summary>
		/// 处理节点功能
		/// </summary>
		/// <param name="writer">启动脚本逻辑的输出流</param>
		public override void DoTag(HtmlTextWriter writer)
		{
			// Reset on every run so a Choose executed again, for example inside a loop, can pick a
			// branch anew.
			BlockEvaluated = false;
			InvokeBody(writer);
		}

		internal bool BlockEvaluated
		{
			get { return blockEvaluated; }
			set { blockEvaluated = value; }
		}
	}
}
