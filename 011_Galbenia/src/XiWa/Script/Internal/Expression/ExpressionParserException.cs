using System;
namespace Galbenia.XiWa.Script.Internal.Expression
{
	/// <summary>
	/// 表达式解析异常
	/// </summary>
	public class ExpressionParserException : ExpressionBaseException
	{
		#region 构造器
		/// <summary>
		/// 初始化一个新的 Galbenia.XiWa.Script.Internal.Expression.ExpressionParserException 类的实例。
		/// </summary>
		/// <param name="msg">异常消息。</param>
		/// <param name="line">发生异常的行。</param>
		/// <param name="col">发生异常的列。</param>
		public ExpressionParserException( string msg, int line, int col ) : base( msg, line, col )
		{
		}

		/// <summary>
		/// 初始化一个新的 Galbenia.XiWa.Script.Internal.Expression.ExpressionParserException 类的实例。
		/// </summary>
		/// <param name="msg">异常消息。</param>
		/// <param name="token">发生异常的Token实例。</param>
		public ExpressionParserException( string msg, Token token )
			: base( String.Format( msg, token.Line, token.Col ), token )
		{
		}

		/// <summary>
		/// 初始化一个新的 Galbenia.XiWa.Script.Internal.Expression.ExpressionParserException 类的实例。
		/// </summary>
		/// <param name="msg">异常消息。</param>
		/// <param name="expression">发生异常的表达式。</param>
		public ExpressionParserException( string msg, AST.Expression expression )
			: base( String.Format( msg, expression.Line, expression.Col ), expression.Line, expression.Col )
		{
		}
		#endregion
	}
}
