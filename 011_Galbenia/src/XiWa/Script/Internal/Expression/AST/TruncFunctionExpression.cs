/*
 * A one-argument function node that returns the integer part of its operand, rounded toward zero.
 * It also holds a static helper that cuts a decimal to a given number of places.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    /// <summary>
    /// 表示整数计算函数,特殊之处在于,有特殊的计算方式,亦支持非数值运算数
    /// </summary>
    public class TruncFunctionExpression : MonocularNumberFunctionExpression, INumber
    {
        public TruncFunctionExpression(Token token, IList<Expression> parameters)
            : base(token, parameters)
        {
        }

        #region INumber 成员

        public double Evaluate(EvaluateContext context)
        {
            // For example, 2.9 gives 2 and -2.9 gives -2.
            return Math.Truncate(this.Number.Evaluate(context));
        }


        /// <summary>
        /// 按照小数点后几位截断小数
        /// </summary>
        static decimal Trunc(decimal dValue, byte decimals)
        {
            // The value is cut as a positive number, then the sign is put back. For example,
            // -3.149 with 2 places gives floor(314.9) = 314, which with scale 2 and the negative
            // flag becomes -3.14.
            int iSign = Math.Sign(dValue);
            dValue = Math.Abs(dValue);
            decimal factor = Convert.ToDecimal(Math.Floor(Convert.ToDouble(dValue) * Math.Pow(10, decimals)));
            int[] bits = Decimal.GetBits(factor);
            decimal d = new decimal(bits[0], bits[1], bits[2], (iSign <= 0), decimals);
            return d;
        }  
        #endregion
    }
}
