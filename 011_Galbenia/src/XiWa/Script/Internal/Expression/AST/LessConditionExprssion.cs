/*
 * Condition node that is true only when the left operand's value is strictly below the right's.
 * The left side is evaluated first.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    //小于条件
    public class LessConditionExprssion : CompareConditionExprssion, ICondition
    {
        public LessConditionExprssion(Expression left, Expression right) : base(left, right) { }

        public bool Evaluate(EvaluateContext context)
        {
            return LeftNumber.Evaluate(context) < RightNumber.Evaluate(context);
        }
    }
}
