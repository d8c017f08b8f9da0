/*
 * Binary number node that subtracts the right operand's value from the left's, both evaluated in
 * the same context. For a = 5 and b = 3, a - b gives 2.
 */
namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
    //数字和数字，加减乘除四则运算，得到数字的都是Numberexpression的派生类

    public class SubNumberExpression : BinocularNumberExpression, INumber
    {
        public SubNumberExpression(Expression left, Expression right) : base(left, right) { }

        public double Evaluate(EvaluateContext context)
        {
            return LeftNumber.Evaluate(context) - RightNumber.Evaluate(context);
        }
    }
}
