namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// The &lt;jstl:while&gt; tag
	/// </summary>
	public class WhileTag : Tag
	{
		private IExpression test;

		/// <summary>
		/// 处理节点功能
		/// </summary>
		/// <param name="writer">启动脚本逻辑的输出流</param>
		public override void DoTag(HtmlTextWriter writer)
		{
			if (test != null)
			{
				try
				{
					// Loops until the test is false or a Break inside the body throws; there is no
					// iteration limit.
					while (test.EvaluateAsBool(context))
					{
						InvokeBody(writer);
					}
				}
				catch (BreakException)
				{
					// ignore
				}
			}
			else
			{
				throw new MissingAttributeException("Test");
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
