/*
 * Evaluates the left operand and then the right one against the same context, and returns their
 * sum. Both sides are always evaluated, even when the left one has already set IsException on the
 * context.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
	/// <summary>
	/// 加法表达式。
	/// </summary>
	public class PlusNumberExpression : BinocularNumberExpression, INumber
	{
		/// <summary>
		/// 初始化一个新的 Galbenia.XiWa.Script.Internal.Expression.AST.PlusNumberExpression 类的实例。
		/// </summary>
		/// <param name="left">当前运算符的左侧数字表达式。</param>
		/// <param name="right">当前运算符的右侧数字表达式。</param>
		public PlusNumberExpression( Expression left, Expression right ) : base( left, right )
		{
		}

		#region INumber 成员

		/// <summary>
		/// 以指定的初始条件求当前的表达式值，返回当前的表达式值。
		/// </summary>
		/// <param name="context">初始条件生成对象。</param>
		public double Evaluate( EvaluateContext context )
		{
			return this.LeftNumber.Evaluate( context ) + this.RightNumber.Evaluate( context );
		}

		#endregion
	}
}
