/*
 * A condition node that returns the logical inverse of another condition.
 */
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    public class NotExpression : Expression, ICondition
    {
        private ICondition conditionExpression;

        public NotExpression(Token token,Expression expression)
            : base(token)
        {

            // The type is checked when the node is built, so a non-condition operand is rejected
            // at parse time with the offending token. The message says negation requires a
            // condition operand.
            if(!(expression is ICondition)) {
                throw new ExpressionParserException("条件取反表达式要求操作数为条件表达式。", token);
            }

            this.conditionExpression = expression as ICondition;
        }


        #region ICondition 成员

        public bool Evaluate(EvaluateContext context)
        {
            return !this.conditionExpression.Evaluate(context);
        }

        #endregion
    }
}
