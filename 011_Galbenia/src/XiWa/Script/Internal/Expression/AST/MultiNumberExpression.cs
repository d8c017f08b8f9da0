/*
 * Numeric AST node for multiplication. Evaluate computes the left operand, then the right, with
 * the same context and returns their product, so a NaN operand gives NaN.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    public class MultiNumberExpression : BinocularNumberExpression, INumber
    {
        public MultiNumberExpression(Expression left, Expression right)
            : base(left, right)
        {
        }
        public double Evaluate(EvaluateContext context)
        {
            return (LeftNumber.Evaluate(context)) * (RightNumber.Evaluate(context));
        }
    }
}
