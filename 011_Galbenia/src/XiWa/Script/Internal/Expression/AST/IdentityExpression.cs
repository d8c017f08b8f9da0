/*
 * Holds the identifier text of a parsed token as an expression node, taking its line and column
 * from that same token.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
	/// <summary>
	/// 标识符表达式
	/// </summary>
	public class IdentityExpression : Expression
	{
		string identity;

		/// <summary>
		/// 初始化一个新的 Galbenia.XiWa.Script.Internal.Expression.AST.IdentityExpression 类的实例。
		/// </summary>
		/// <param name="token">当前的Token实例。</param>
		public IdentityExpression( Token token )
			: base(token.Line, token.Col)
		{
			// Stored once here; Identity only reads it back.
			this.identity = token.Data;
		}

		/// <summary>
		/// 获取当前标识符的值。返回当前标识符的值。
		/// </summary>
		public string Identity
		{
			get { return this.identity; }
		}
	}
}
