namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// The &lt;jstl:break&gt; tag
	/// </summary>
	public class BreakTag : Tag
	{
		private IExpression test;
		private string varName;

		/// <summary>
		/// 处理节点功能
		/// </summary>
		/// <param name="writer">启动脚本逻辑的输出流</param>
		public override void DoTag(HtmlTextWriter writer)
		{
			bool brk = false;
			// With no test the break is unconditional.
			if (test == null || test.EvaluateAsBool(context))
			{
				brk = true;
			}
			if (varName != null)
			{
				// The flag is stored as the text "True" or "False", not as a bool.
				context[varName] = brk.ToString();
			}
			if (brk)
			{
				// Exits the nearest enclosing While or ForEach that catches it.
				throw new BreakException();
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

		/// <summary>
		/// 是否要破坏
		/// </summary>
		public string Var
		{
			get { return varName; }
			set { varName = value; }
		}
	}
}
