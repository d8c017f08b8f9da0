/*
 * Numeric literal node of the expression tree. The constructors turn token text into a double
 * through GetDoubleValue and can flip its sign. IsNegative reads or forces the sign while keeping
 * the magnitude. Evaluate returns the stored value without consulting the context.
 */
using System;
using System.Globalization;

namespace Galbenia.XiWa.Script.Internal.Expression.AST
{
	public class NumberExpression : Expression, INumber
	{
		private double number = 0.0;
        public NumberExpression(Token token)
            : this(token, false)
        {
        }
        public NumberExpression(Token token, bool isNagitive)
            : this(token.Line, token.Line, token.Data, isNagitive)
		{
		}
        public NumberExpression(int line, int col, string data)
            : this(line, col, data, false)
        {
        }
        public NumberExpression(int line, int col, string data, bool isNagitive)
            : this(line, col, GetDoubleValue(data), isNagitive)
        {
        }
        /// <summary>
        /// 生成一个正值新对象
        /// </summary>
        /// <param name="line"></param>
        /// <param name="col"></param>
        /// <param name="number"></param>
        public NumberExpression(int line, int col, double number)
            : base(line, col)
        {
            this.number = number;
        }
        /// <summary>
        /// 生成一个新对象
        /// </summary>
        /// <param name="line"></param>
        /// <param name="col"></param>
        /// <param name="number"></param>
        /// <param name="isNagitive"></param>
        public NumberExpression(int line, int col, double number, bool isNagitive)
            : base(line, col)
        {
            // The flag flips whatever sign the value already has, so data "-5" with isNagitive
            // true stores 5.
            if (isNagitive)
            {
                number = number * -1;
            }
            this.number = number;
        }

        public bool IsNegative
        {
            get
            {
                return Math.Sign(number) == -1;
            }
            set
            {
                // Keeps the magnitude and sets the sign: -3 set to false becomes 3. Zero has no
                // sign, so setting true on 0 stores -0.0, and IsNegative still reads false because
                // Math.Sign(-0.0) is 0.
                number = (value ? -1 : 1) * Math.Abs(number);
            }
        }

        public double Number
        {
            get
            {
                return number;
            }
        }

        public double Evaluate(EvaluateContext context)
        {
            return number;
        }

        /// <summary>
        /// Strings of 15 or more characters are rejected, and that count includes a sign or a
        /// decimal point. Parsing uses the invariant culture.
        /// </summary>
        public static double GetDoubleValue(string data)
        {
            // Null data throws NullReferenceException on this Length check before any parsing.
            if (data.Length >= 15)
            {
                throw new ExpressionParserException("数字的长度不能超过14位有效数字。", 0, 0);
            }
            return Convert.ToDouble(data, CultureInfo.InvariantCulture);
        }
	}
}
