/*
 * A condition node that is true when both operands evaluate to the same number; LeftNumber and
 * RightNumber come from CompareConditionExprssion.
 */
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    /// <summary>
    /// 等于比较条件
    /// </summary>
    public class EqualCompareConditionExprssion : CompareConditionExprssion, ICondition
    {
        public EqualCompareConditionExprssion(Expression left, Expression right)
            : base(left,right)
        {
        }

        #region ICondition 成员

        public bool Evaluate(EvaluateContext context)
        {
            // The left side is evaluated before the right.
            return this.LeftNumber.Evaluate(context) == this.RightNumber.Evaluate(context);
        }

        #endregion
    }
}
