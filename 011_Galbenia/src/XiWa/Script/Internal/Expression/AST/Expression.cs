/*
 * Abstract AST node with a source position, taken from a token, from explicit coordinates, or
 * copied from another expression. HasParentheses is a settable flag that stays false until set.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    /// <summary>
    /// 表达式
    /// </summary>
    public abstract class Expression : Element
    {

        public Expression(Token token)
            : base(token.Line, token.Col)
        {
        }

        public Expression(int line, int col)
            : base(line, col)
        {
        }

        public Expression(Expression expression)
            : base(expression.Line, expression.Col)
        {
        }

        public bool HasParentheses { get; set; }
    }
}
