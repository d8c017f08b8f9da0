namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// A block which is evaluated if it is 
	/// enclosed inside a <CJSL>Choose</CJSL> tag
	/// and the <CJSL>test</CJSL> is true
	/// </summary>
	public class WhenTag : Tag
	{
		private IExpression test;

		/// <summary>
		/// 处理节点功能
		/// </summary>
		/// <param name="writer">启动脚本逻辑的输出流</param>
		public override void DoTag(HtmlTextWriter writer)
		{
			ChooseTag tag = (ChooseTag)FindAncestorWithType(typeof(ChooseTag));
			if (tag == null)
			{
				throw new ScriptTagException(
					"This tag must be enclosed inside a <choose> tag");
			}

			// Once an earlier When or Otherwise ran, later ones are skipped even if their tests
			// are true.
			if (! tag.BlockEvaluated)
			{
				// A When without a test never runs and raises no error, unlike If.
				if (test != null)
				{
					if (test.EvaluateAsBool(context))
					{
						tag.BlockEvaluated = true;
						InvokeBody(writer);
					}
				}
			}
		}

		/// <summary>
		/// 测试表达式
		/// </summary>
		public IExpression Test
		{
			get { return test; }
			set { test = value; }
		}
	}
}
