/*
 * Parse-tree node for the Power function. The constructor checks at parse time that it has exactly
 * two numeric arguments, and Evaluate raises the first to the power of the second.
 */
using System.Collections.Generic;
using System;
using Galbenia.XiWa.Script.Internal.Expression.AST;
using Galbenia.Web.Script;
using System.Collections;

namespace Galbenia.XiWa.Script.Internal.Expression.AST {
#region 乘幂公式
    /// <summary>
    /// 提供的乘幂公式计算
    /// </summary>
    public class PowerFunctionExpression : FunctionExpression, INumber {

        private INumber leftNumber;
        private INumber rightNumber;

        public PowerFunctionExpression(Token token, IList<Expression> parameters)
            : base(token, parameters) {
            // Argument errors raise ExpressionParserException with the token, so bad calls fail
            // while parsing rather than during evaluation.
            if (parameters.Count != 2) {
                throw new ExpressionParserException("函数Power要求的参数个数为两个。", token);
            }
            if (!(parameters[0] is INumber)) {
                throw new ExpressionParserException("函数Power的第一个参数必须数字。", token);
            }
            if (!(parameters[1] is INumber)) {
                throw new ExpressionParserException("函数Power的第二个参数必须数字。", token);
            }

            this.leftNumber = parameters[0] as INumber;
            this.rightNumber = parameters[1] as INumber;
        }

        public double Evaluate(EvaluateContext context) {
            double left = this.leftNumber.Evaluate(context);
            double right = this.rightNumber.Evaluate(context);
            // Example: Power(2, 3) gives 8; Math.Pow returns NaN for a negative base with a
            // fractional exponent.
            return System.Math.Pow(left, right);
        }
    }
    #endregion
}
