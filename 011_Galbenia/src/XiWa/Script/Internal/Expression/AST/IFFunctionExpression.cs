/*
 * Represents an IF(condition, a, b) call in a parsed number expression. The constructor checks
 * that the three arguments have the required kinds, then stores them as typed fields, so the casts
 * cannot yield null. Evaluate computes only the branch the condition selects.
 */
using System.Collections.Generic;





namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    /// <summary>
    /// IF函数表达式
    /// </summary>
    public class IFFunctionExpression : FunctionExpression, INumber
    {
        private ICondition condition;
        private INumber firstNumber;
        private INumber secondNumber;
        /// <summary>
        /// Initializes a new instance of the <see cref="IFFunctionExpression"/> class.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="parameters">The parameters.</param>
        public IFFunctionExpression(Token token, IList<Expression> parameters)
            : base(token, parameters)
        {
            // Validation must come before the as-casts below; without it a wrong argument would
            // become a null field that fails only at evaluation.
            CheckParameters(token, parameters);
            condition = parameters[0] as ICondition;
            firstNumber = parameters[1] as INumber;
            secondNumber = parameters[2] as INumber;
        }

        /// <summary>
        /// 检查参数.
        /// </summary>
        /// <param name="token"></param>
        /// <param name="parameters"></param>
        private static void CheckParameters(Token token, IList<Expression> parameters)
        {
            // Exactly three arguments are accepted, so IF(c, 1) and IF(c, 1, 2, 3) fail here
            // before any type check.
            if (parameters.Count != 3)
            {
                throw new ExpressionParserException("IF函数要求的参数为3个，请确认。", token);
            }
            if (!(parameters[0] is ICondition))
            {
                throw new ExpressionParserException("IF函数的第一个参数必须为条件或条件表达式。", token);
            }
            if (!(parameters[1] is INumber))
            {
                throw new ExpressionParserException("IF函数的第二个参数必须为数字或数字表达式。", token);
            }
            if (!(parameters[2] is INumber))
            {
                throw new ExpressionParserException("IF函数的第三个参数必须为数字或数字表达式。", token);
            }
        }

        #region INumber 成员

        /// <summary>
        /// Evaluates the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public double Evaluate(EvaluateContext context)
        {
            // Only the chosen branch is evaluated; when the condition is false, firstNumber is
            // never evaluated.
            if (condition.Evaluate(context))
            {
                return firstNumber.Evaluate(context);
            }
            else
            {
                return secondNumber.Evaluate(context);
            }
        }

        #endregion
    }
}
