namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// A block which is evaluated if it is 
	/// enclosed inside a <CJSL>Choose</CJSL> tag
	/// and all of the preceeding when clases are false
	/// </summary>
	public class OtherwiseTag : Tag
	{
		/// <summary>
		/// 处理节点功能
		/// </summary>
		/// <param name="writer">启动脚本逻辑的输出流</param>
		public override void DoTag(HtmlTextWriter writer)
		{
			ChooseTag tag = (ChooseTag) FindAncestorWithType(
				typeof(ChooseTag));
			if (tag == null)
			{
				throw new ScriptTagException(
					"This tag must be enclosed inside a <choose> tag");
			}
			// Only runs when no earlier When matched; setting the flag also stops any later When
			// in the same Choose.
			if (! tag.BlockEvaluated)
			{
				tag.BlockEvaluated = true;
				InvokeBody(writer);
			}
		}
	}
}
