/*
 * Numeric leaf node for a variable: evaluating it asks the context for the value bound to its
 * identity name.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    //变量
    public class IdentityNumberExpression : IdentityExpression, INumber
    {
        public IdentityNumberExpression(Token token) : base(token) { }

        public double Evaluate(EvaluateContext context)
        {
            return context.GetValue(Identity);
        }
    }
}
