/*
 * A one-argument function node that returns the fractional part of its numeric operand.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    /// <summary>
    /// 表示对数据进行小数部分生成计算函数,特殊之处在于,有特殊的计算方式,亦支持非数值运算数
    /// </summary>
    public class FracFunctionExpression : MonocularNumberFunctionExpression, INumber
    {
        public FracFunctionExpression(Token token, IList<Expression> parameters)
            : base(token, parameters)
        {
        }

        #region INumber 成员

        public double Evaluate(EvaluateContext context)
        {
            double value = this.Number.Evaluate(context);
            // Truncate rounds toward zero, so the sign is kept: 2.75 gives 0.75 and -2.75 gives
            // -0.75.
            return value - Math.Truncate(value);
        }

        #endregion
    }
}
