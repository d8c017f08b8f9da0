/*
 * Numeric AST node for an absolute-value function. Evaluate computes the single Number operand
 * with the given context and returns Math.Abs of it, so NaN stays NaN.
 */
using System;
using System.Collections.Generic;

namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    public class AbsFunctionExpression : MonocularNumberFunctionExpression, INumber
    {
        public AbsFunctionExpression(Token token, IList<Expression> parameters)
            : base(token, parameters)
        {

        }

        public double Evaluate(EvaluateContext context)
        {
            return Math.Abs(Number.Evaluate(context));
        }
    }
}
