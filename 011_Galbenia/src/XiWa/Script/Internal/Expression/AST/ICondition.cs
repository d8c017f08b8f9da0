/*
 * Contract for expression nodes that evaluate to a boolean against an evaluation context.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    public interface ICondition
    {
        bool Evaluate(EvaluateContext context);
    }
}
