namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// The &lt;jstl:remove&gt; tag
	/// </summary>
	public class RemoveTag : Tag
	{
		private IExpression var;

		/// <summary>
		/// 要移除的变量名
		/// </summary>
		public IExpression Var
		{
			get { return var; }
			set { var = value; }
		}

		/// <summary>
		/// 处理节点功能
		/// </summary>
		/// <param name="writer">启动脚本逻辑的输出流</param>
		public override void DoTag(HtmlTextWriter writer)
		{
			if (var != null)
			{
				// The name is an expression, so the variable removed can be chosen at run time.
				context.RemoveVariable(var.EvaluateAsString(context));
			}
			else
			{
				throw new MissingAttributeException("Var");
			}
		}
	}
}
