/*
 * Logical OR node over two condition operands; it evaluates the left condition first and, through
 * the short-circuit ||, skips the right one when the left is true.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    /// <summary>
    /// or条件表达式
    /// </summary>
    public class OrConditionExpression : BinocularConditionExprssion, ICondition
    {
        #region 构造函数

        public OrConditionExpression(Expression left, Expression right)
            : base(left, right)
        {
        }

        #endregion

        public bool Evaluate(EvaluateContext context)
        {
            return this.LeftCondition.Evaluate(context) || this.RightCondition.Evaluate(context);
        }
    }
}
