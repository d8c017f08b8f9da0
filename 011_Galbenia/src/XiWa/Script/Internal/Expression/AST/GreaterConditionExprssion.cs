/*
 * Condition node that is true when the left numeric operand is strictly greater than the right.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    public class GreaterConditionExprssion: CompareConditionExprssion, ICondition
    {
        public GreaterConditionExprssion(Expression left,Expression right):base(left,right)
        { 
        }

        public bool Evaluate(EvaluateContext context)
        {
            // If either operand is NaN, the comparison is false.
            return LeftNumber.Evaluate(context) > RightNumber.Evaluate(context);
        }
    }
}
