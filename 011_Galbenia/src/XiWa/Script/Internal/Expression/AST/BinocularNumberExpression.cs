using System;




namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    /// <summary>
    /// 二目运算表达式.
    /// </summary>
    public abstract class BinocularNumberExpression : BinocularExpression
    {


        INumber leftNumber;
        INumber rightNumber;
        /// <summary>
        /// Initializes a new instance of the <see cref="BinocularNumberExpression"/> class.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        public BinocularNumberExpression(Expression left, Expression right)
            : base(left, right)
        {
            leftNumber = left as INumber;
            rightNumber = right as INumber;
            // Both sides must be number expressions; a condition or other node as an operand fails
            // when the tree is built rather than when it is evaluated.
            if (leftNumber == null || rightNumber == null)
            {
                throw new InvalidOperationException("这里有错，抛出一个异常。");
            }
        }





        /// <summary>
        /// Gets the left number.
        /// </summary>
        /// <value>The left number.</value>
        public INumber LeftNumber { get { return leftNumber; } }
        /// <summary>
        /// Gets the right number.
        /// </summary>
        /// <value>The right number.</value>
        public INumber RightNumber { get { return rightNumber; } }


    }

    /// <summary>
    /// 二目条件表达式,比较运算，必须是两辆数字相比较.
    /// </summary>
    public class CompareConditionExprssion : BinocularNumberExpression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompareConditionExprssion"/> class.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        public CompareConditionExprssion(Expression left, Expression right)
            : base(left, right)
        {
        }

    }

    /// <summary>
    /// 小于等于.
    /// </summary>
    public class LessEqualConditionExprssion : CompareConditionExprssion, ICondition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LessEqualConditionExprssion"/> class.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        public LessEqualConditionExprssion(Expression left, Expression right)
            : base(left, right)
        { }

        /// <summary>
        /// Evaluates the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public bool Evaluate(EvaluateContext context)
        {
            // Compares doubles directly, so rounding leftovers such as 0.1+0.2 <= 0.3 come out
            // false.
            return LeftNumber.Evaluate(context) <= RightNumber.Evaluate(context);
        }
    }
}
