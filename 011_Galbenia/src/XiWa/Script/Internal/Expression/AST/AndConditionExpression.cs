/*
 * Condition node that is true only when both of its operand conditions are true.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    public class AndConditionExpression : BinocularConditionExprssion, ICondition
    {
        public AndConditionExpression(Expression left, Expression right) : base(left, right)
        { 
        }

        public bool Evaluate(EvaluateContext context)
        { 
            // The & operator evaluates both sides even when the left one is false.
            return LeftCondition.Evaluate(context) & RightCondition.Evaluate(context);
        }
    }
}
