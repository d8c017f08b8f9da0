/*
 * One-argument function node that rounds its operand to a whole number, with halves going away
 * from zero: 2.5 gives 3 and -2.5 gives -3.
 */
using System;
using System.Collections.Generic;

namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    //四舍五入
    public class RoundFunctionExpression : MonocularNumberFunctionExpression, INumber
    {
        public RoundFunctionExpression(Token token, IList<Expression> parameters) : base(token, parameters) { }

        public double Evaluate(EvaluateContext context)
        {
            return Math.Round(Number.Evaluate(context), 0, MidpointRounding.AwayFromZero);
        }
    }
}
