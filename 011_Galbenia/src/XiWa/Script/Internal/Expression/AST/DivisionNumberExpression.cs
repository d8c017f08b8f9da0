/*
 * Number node that divides the left operand's value by the right operand's value.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    public class DivisionNumberExpression : BinocularNumberExpression, INumber
    {
        public DivisionNumberExpression(Expression left, Expression right)
            : base(left, right)
        { 
        }

        public double Evaluate(EvaluateContext context)
        {
            // This is double division, so a zero divisor gives infinity or NaN instead of an
            // exception; for example, 1/0 gives positive infinity.
            return LeftNumber.Evaluate(context) / RightNumber.Evaluate(context);
        }
    }
}
