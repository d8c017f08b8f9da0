/*
 * Contract for expression nodes that evaluate to a double against an evaluation context.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    public interface INumber
    {
        double Evaluate(EvaluateContext context);
    }
}
