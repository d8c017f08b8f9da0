/*
 * Expression node that records only the source position of its token and holds no inner
 * expression.
 */
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script.Internal.Expression.AST {
    /// <summary>
    /// Represents an expression with relational operator in parentheses.
    /// </summary>
    public class ParenthesesExpression : Expression {
        public ParenthesesExpression(Token token)
            : base(token.Line, token.Col) {
        }
    }
}
