/*
 * Base classes for two-operand AST nodes. BinocularExpression stores both operands and takes its
 * line and column from the left one. BinocularConditionExprssion adds ICondition views of the
 * operands and rejects, at construction, any operand that is not a condition. It checks the left
 * operand before the right and passes the offending operand to ExpressionParserException.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
	/// <summary>
	/// 双目运算符
	/// </summary>
	public abstract class BinocularExpression : Expression
	{
		#region 变量
		private Expression leftExpression;
		private Expression rightExpression;
		#endregion

		#region 属性
		public Expression LeftExpression
		{
			get { return leftExpression; }
		}
		public Expression RightExpression
		{
			get { return rightExpression; }
		}
		#endregion

		#region 构造函数
		/// <summary>
		/// The position comes from left through base(left), so a null left operand fails inside the
		/// base constructor before either field is set.
		/// </summary>
		public BinocularExpression(Expression left, Expression right)
			: base(left)
		{
			leftExpression = left;
			rightExpression = right;
		}
		#endregion
	}

	/// <summary>
	/// 双目条件运算符
	/// </summary>
	public class BinocularConditionExprssion : BinocularExpression
	{
		#region 变量
		private ICondition leftCondition;
		private ICondition rightCondition;
		#endregion

		#region 属性
		public ICondition LeftCondition
		{
			get { return leftCondition; }
		}
		public ICondition RightCondition
		{
			get { return rightCondition; }
		}
		#endregion

		#region 构造函数

		public BinocularConditionExprssion(Expression left, Expression right)
			: base(left, right)
		{
			if (!(left is ICondition))
			{
				throw new ExpressionParserException("双目条件运算符要求操作数为条件表达式。", left);
			}

			if (!(right is ICondition))
			{
				throw new ExpressionParserException("双目条件运算符要求操作数为条件表达式。", right);
			}
			leftCondition = left as ICondition;
			rightCondition = right as ICondition;
		}

		#endregion
	}
}
