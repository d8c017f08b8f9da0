/*
 * Expression node that keeps only its token's line and column.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
	public class Parameter : Expression
	{
		public Parameter( Token token )
			: base( token.Line,token.Col)
		{
		}
	}
}
