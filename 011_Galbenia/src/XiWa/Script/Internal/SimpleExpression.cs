/*
 * Evaluates an arithmetic text expression with two stacks, one for operands and one for operator
 * characters. Evaluate first wraps the text in '=' sentinels and rewrites leading or bracketed
 * minus signs as the unary '!'. It then scans left to right: numbers and variable values go onto
 * Operand. Each operator is compared with the top of Operator to decide whether to push it, cancel
 * a matching pair, or reduce once and compare again. The closing '=' reduces whatever is left,
 * leaving the single result. Variables come from an IVariableHolder, and a masked value "****"
 * stops evaluation and is returned as is.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Galbenia.Common;
using Carpa.Expressions;


namespace Galbenia.XiWa.Script.Internal
{
    class SimpleExpression
    {

        /// <summary>
        /// Priorities read by _PRITest. Membership in this table is also what _isOperator tests.
        /// '(' and '=' are handled by special cases in _PriorityCompare before these numbers are
        /// compared.
        /// </summary>
        private static IDictionary<char, int> operatorDict;



        static SimpleExpression()
        {
            operatorDict = new Dictionary<char, int>();
            //注意！！
            // 这里仅对此计算器有效，此优先级定义并非乘方的优先级为最高！！
            operatorDict.Add('=', 1);
            operatorDict.Add(')', 2);
            operatorDict.Add('+', 3);
            operatorDict.Add('-', 3);
            operatorDict.Add('*', 4);
            operatorDict.Add('/', 4);
            operatorDict.Add('%', 5);
            // '^' shares priority 5 with '%' and '!', and ties reduce the earlier operator first,
            // so 2^3^2 evaluates as (2^3)^2 = 64.
            operatorDict.Add('^', 5);
            // '!' is the unary minus produced by TrimExpression. "-2^2" becomes "!2^2"; the '!'
            // reduces before '^' is pushed, so the result is (-2)^2 = 4.
            operatorDict.Add('!', 5);
            operatorDict.Add('(', 6);
        }


        /// <summary>
        /// Holds doubles, variable values and nulls. Both stacks belong to the instance and are
        /// emptied at the start of each Evaluate, so one instance can be evaluated repeatedly.
        /// </summary>
        private Stack<object> Operand { get; set; }

        private Stack<char> Operator { get; set; }


        public SimpleExpression()
        {
            Operand = new Stack<object>();
            Operator = new Stack<char>();
        }

        public SimpleExpression(string expression)
            : this()
        {
            ExpressionText = expression;
        }

        public string ExpressionText { get; private set; }




        public object Evaluate()
        {
            // With no holder, every variable reads as 0.0.
            return Evaluate(null);
        }

        public object Evaluate(IVariableHolder variableHolder)
        {
            Operand.Clear();
            Operator.Clear();
            // Work is done on the wrapped copy, so ExpressionText itself stays unchanged.
            StringBuilder sbExpressionText = new StringBuilder(TrimExpression(this.ExpressionText));
            int index;


            object o;
            // The helpers take index by ref and leave it on the last character they consumed, so
            // the loop's increment moves to the next token.
            for (index = 0; index < sbExpressionText.Length; index++)
            {


                char c = sbExpressionText[index];
                if (char.IsDigit(c))
                {//如果是数字
                    _ProcessDigits(sbExpressionText, ref index);
                }

                else if (_isOperator(c))
                {//如果是操作符
                    _ProcessOperator(sbExpressionText, ref index);
                }
                else if (c != ' ')
                {

                    o = new object();
                    // Any other character starts a variable name. Restrict means the variable held
                    // "****"; that string is returned at once and the calculation is not finished.
                    if (_ProcessVar(variableHolder, sbExpressionText, ref index, out o) == EVarType.Restrict)
                    {
                        return o;
                    }
                }
            }
            // Input such as "2(3)" ends with two operands and no operator between them, and is
            // rejected here.
            if (Operand.Count > 1)
            {
                throw new Exception("出现连续的操作数，请确认是否忘记录入了计算符号。");
            }
            // For an empty expression no operand was pushed, and Stack.Pop throws
            // InvalidOperationException.
            object result = Operand.Pop();

            return result;
        }

        /// <summary>
        /// 处理操作符的读取
        /// </summary>
        private void _ProcessOperator(StringBuilder sb, ref int index)
        {
            char c = _ReadOperator(sb, ref index);
            _ProcessOperator(c);
        }

        /// <summary>
        /// 处理操作符
        /// </summary>
        /// <param name="c"></param>
        private void _ProcessOperator(char c)
        {
            // The first operator processed is the opening '=' sentinel.
            if (Operator.Count == 0)
            {
                Operator.Push(c);
                return;
            }
            // Below pushes c. Same discards the top, pairing '(' with ')' or the opening '=' with
            // the closing one, and c is not pushed. Above reduces the top operator once and
            // retries c against the new top, so one ')' or the final '=' can trigger several
            // reductions.
            EOperatorPriority p = _PriorityCompare(Operator.Peek(), c);
            switch (p)
            {
                case EOperatorPriority.Below://优先级低
                    Operator.Push(c);
                    break;
                case EOperatorPriority.Same://优先级相同
                    Operator.Pop();
                    break;
                case EOperatorPriority.Above://如果优先级高
                    _CalcOnce();
                    _ProcessOperator(c);
                    break;
            }
        }

        /// <summary>
        /// 读取操作符
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="index"></param>
        private char _ReadOperator(StringBuilder sb, ref int index)
        {
            // Looks one character ahead only to reject invalid pairs; it consumes one character
            // and leaves index unchanged.
            char c = sb[index];
            char next = '\0';
            if (index >= sb.Length - 1)
            {
                return c;
            }
            next = sb[index + 1];

            if (c == '(' && next == ')')
            {
                throw new InvalidExpressionException("“(”和“)”不能连续出现。");
            }
            // Two adjacent arithmetic operators are rejected. TrimExpression turns '-' into '!'
            // only at the start or after '(', so "2*-3" fails here and must be written "2*(-3)".
            if (_IsSeriateOperator(c, next))
            {
                throw new InvalidExpressionException(string.Format("“{0}”和“{1}”不能连续出现", c, next));
            }
            return c;
        }

        private bool _IsSeriateOperator(char c1, char c2)
        {
            if (!_isOperator(c1))
            {
                return false;
            }
            if (!_isOperator(c2))
            {
                return false;
            }
            // Pairs involving '(', ')' or '=' are left to _ValidOprator and _PriorityCompare.
            if (c1 != '(' && c1 != ')' && c1 != '=' && c2 != '(' && c2 != ')' && c2 != '=')
            {
                return true;
            }
            return false;
        }






        /// <summary>
        /// 计算一次
        /// </summary>
        private void _CalcOnce()
        {
            // obj1 is the right-hand operand because it was pushed last; obj2 is the left one.
            object obj1 = 0, obj2 = 0;
            char c = Operator.Pop();
            obj1 = Operand.Pop();

            if (c == '!')
            {
                double d = 0.0;
                // A null or non-numeric operand under '!' is negated as 0.
                if (obj1 != null && !double.TryParse(obj1.ToString(), out d))
                {
                    d = 0.0;
                }
                Operand.Push(-1.0 * d);
                return;
            }
            else
            {
                // A binary operator without a left operand, as in "*2", fails here.
                if (Operand.Count == 0)
                {
                    throw new InvalidExpressionException(string.Format("双目运算符号{0}需要两个操作数，但未提供。", c));
                }
                obj2 = Operand.Pop();
                this._CalBinocularValue(obj1, obj2, c);
            }
        }

        /// <summary>
        /// 计算两个操作数的结果并将结果进栈
        /// </summary>
        /// <param name="o1"></param>
        /// <param name="o2"></param>
        /// <param name="c"></param>
        private void _CalBinocularValue(object o1, object o2, char c)
        {
            // Null, DBNull and unparsable text convert to 0.0. Results are computed as left op
            // right: for "8-3", d2 = 8 and d1 = 3, so 5 is pushed.
            double d1 = GetNumberValue(o1);
            double d2 = GetNumberValue(o2);

            switch (c)
            {
                case '+':
                    Operand.Push(d2 + d1);
                    break;
                case '-':
                    Operand.Push(d2 - d1);
                    break;
                case '*':
                    // '*' and '/' pass null on when either operand is null (a variable with a
                    // non-numeric value), while '+' and '-' count null as 0. With such a variable
                    // a, "a*2" gives null and "a+2" gives 2.
                    if (o1 == null || o2 == null)
                    {
                        Operand.Push(null);
                        return;
                    }
                    Operand.Push(d2 * d1);
                    break;
                case '/':
                    if (o1 == null || o2 == null)
                    {
                        Operand.Push(null);
                        return;
                    }
                    Operand.Push(d2 / d1);
                    break;
                case '^':
                    // Arguments are passed right operand first, so _CalcPower returns the left
                    // operand raised to the right one.
                    Operand.Push(this._CalcPower(d1, d2));
                    break;
                case '%':
                    Operand.Push(d2 % d1);
                    break;
                default:
                    throw new InvalidExpressionException("未定义的操作符号");
            }
        }

        private double GetNumberValue(object o)
        {
            double d = 0.0;
            if (o == null || o == DBNull.Value)
            {
                return 0.0;
            }
            if (!double.TryParse(o.ToString(), out d))
            {
                return 0.0;
            }
            return d;
        }

        /// <summary>
        /// 乘方，计算d2的d1次方
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        private double _CalcPower(double d1, double d2)
        {
            // A negative base with a non-integer exponent, such as (-8)^0.5, is rejected; integral
            // exponents such as (-2)^3 = -8 go on to Math.Pow.
            if (d2 < 0.0 && (((int)d1) != d1))
            {
                throw new InvalidExpressionException("计算中间表达式\"" + d2 + "^" + d1 + "\"时出错，乘方运算的底为负数且幂为真分数，本表达式计算器不支持复数运算");
            }
            return Math.Pow(d2, d1);

        }

        private EVarType _ProcessVar(IVariableHolder variableHolder, StringBuilder sbExpression, ref int index, out object obj)
        {
            // The value is pushed even when it is "****", but Evaluate returns before that operand
            // is used.
            string strName = _ReadVar(sbExpression, ref index);
            EVarType t = _GetVarValue(variableHolder, strName, out obj);
            Operand.Push(obj);
            return t;
        }

        /// <summary>
        /// 于当前位读变量名
        /// </summary>
        /// <param name="sbExpression"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private string _ReadVar(StringBuilder sbExpression, ref int index)
        {
            int i = index;
            char? cNext;
            StringBuilder sb = new StringBuilder();

            char cFirst = sbExpression[i];
            if (!_IsWord(cFirst))
            {
                throw new InvalidExpressionException(string.Format("表达式中包含非预期的变量名组成字符{0}", cFirst));
            }
            sb.Append(sbExpression[i]);
            // When the name starts just before the closing '=', it is a single character and index
            // stays where it is.
            if (i == sbExpression.Length - 2)
            {
                return sbExpression[i].ToString();
            }
            // Collects characters up to the next operator or the closing '='. After the first
            // letter, digits and symbols such as '.' become part of the name, so "a1+2" reads the
            // variable a1.
            while (i < sbExpression.Length - 2)
            {
                cNext = sbExpression[i + 1];
                if (_isOperator(cNext.Value))
                {
                    break;
                }
                sb.Append(cNext);
                i++;
            }
            // index is left on the last character of the name.
            index = i;
            return sb.ToString();
        }

        /// <summary>
        /// Only ASCII letters and CJK unified ideographs U+4E00 to U+9FFF may start a variable
        /// name, so "_x" is rejected.
        /// </summary>
        private bool _IsWord(char c)
        {
            if (c >= 'a' && c <= 'z') return true;
            if (c >= 'A' && c <= 'Z') return true;
            //如果是一个汉字，应该也是可以的
            if (c >= '\u4e00' && c <= '\u9fff') return true;

            return false;
        }


        /// <summary>
        /// 处理数字
        /// </summary>
        /// <param name="sbExpression"></param>
        /// <param name="index"></param>
        private void _ProcessDigits(StringBuilder sbExpression, ref int index)
        {
            // If the collected text does not parse as a double, nothing is pushed.
            string s = _ReadNumber(sbExpression, ref index);
            double d = 0.0;
            if (double.TryParse(s, out d))
            {
                Operand.Push(d);//数字进栈
            }
        }

        /// <summary>
        /// 从当前位置读数字
        /// </summary>
        /// <param name="sbExpression">字符流</param>
        /// <param name="index">当前index</param>
        /// <returns>读得的数字</returns>
        private string _ReadNumber(StringBuilder sbExpression, ref int index)
        {
            int i = index;
            bool hasPoint = false;
            StringBuilder sb = new StringBuilder();
            char? cNext;
            sb.Append(sbExpression[i]);
            // Inside Evaluate the last position holds the closing '=', so a digit never reaches
            // this early return there.
            if (i == sbExpression.Length - 1)
            {
                return sbExpression[i].ToString();
            }
            // Stops before the next operator and never reads the closing '=': "12.5+1" yields
            // "12.5", with index left on the 5.
            while (i < sbExpression.Length - 2 && !_isOperator(sbExpression[i + 1]))
            {
                cNext = sbExpression[i + 1];
                if (cNext == '.' && hasPoint)
                {
                    throw new InvalidExpressionException("数字中出现多个小数点");
                }
                if (cNext == '.')
                {
                    hasPoint = true;
                }
                //检查是否小数点，如果不是，则必须为空格或数字，且不能以数字开头
                if (!_CheckValidNumerPart(cNext.Value))
                {
                    throw new InvalidExpressionException("不允许以数字开头的变量。");
                }
                sb.Append(cNext);
                i++;
            }
            index = i;
            return sb.ToString();
        }

        /// <summary>

        /// 检查是否为有效地数字部分，包括小数点，空格与数字，且数字不能以开头
        /// </summary>
        /// <param name="c"></param>
        private static bool _CheckValidNumerPart(char c)
        {
            if (!char.IsDigit(c) && c != '.' && c != ' ')
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查是否为有效地数字部分，包括小数点，空格与数字，且数字不能以开头
        /// </summary>
        /// <param name="c"></param>
        private void _CheckValidNumerPart(char c, bool hasPoint)
        {
            if (!char.IsDigit(c) && c != '.' && c != ' ')
            {
                throw new InvalidExpressionException("不允许以数字开头的变量。");
            }
            if (c == '.')
            {
                if (hasPoint)
                {
                    throw new InvalidExpressionException("数字中出现多个小数点");
                }
            }
        }

        /// <summary>
        /// 判断是否操作符
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static bool _isOperator(char c)
        {
            int i;
            // Only membership is tested; the priority value is not used here.
            return operatorDict.TryGetValue(c, out i);
        }

        /// <summary>
        /// 比较操作符的优先级
        /// </summary>
        /// <param name="preOperator">先行读出的操作符</param>
        /// <param name="beOperator">后行读出的操作符</param>
        private EOperatorPriority _PriorityCompare(char preOperator, char beOperator)
        {
            // Invalid pairs throw before any priority is decided.
            _ValidOprator(preOperator, beOperator);
            if (preOperator == '=' && beOperator == '=')
            {
                return EOperatorPriority.Same;
            }
            if (preOperator == '(' && beOperator == ')')
            {
                return EOperatorPriority.Same;
            }
            // After '(' every operator is pushed, and an incoming '(' is always pushed, so a
            // bracket opens a fresh level. The opening '=' is only ever cancelled by the closing
            // '=' matched above.
            if (preOperator == '(')
            {
                return EOperatorPriority.Below;
            }
            if (beOperator == '(')
            {
                return EOperatorPriority.Below;
            }
            if (preOperator == '=')
            {
                return EOperatorPriority.Below;
            }
            // Equal priorities reduce the earlier operator first, giving left-to-right order:
            // "8-3-2" is (8-3)-2 = 3. ')' (priority 2) and the closing '=' (priority 1) reduce
            // every arithmetic operator back to the matching '(' or the opening '='.
            if (_PRITest(preOperator) >= _PRITest(beOperator))
            {
                return EOperatorPriority.Above;
            }
            return EOperatorPriority.Below;
        }

        /// <summary>
        /// 检查操作符的合法性
        /// </summary>
        /// <param name="preOperator"></param>
        /// <param name="beOperator"></param>
        private static void _ValidOprator(char preOperator, char beOperator)
        {
            // An unclosed bracket ends up here. "(1+2" becomes "=(1+2="; once 1+2 is reduced, the
            // closing '=' meets the '(' and this throws.
            if (preOperator == '(' && beOperator == '=')
            {
                throw new InvalidExpressionException("“(”右边不能跟“=”");
            }
            // Rejects adjacent groups such as "(1)(2)".
            if (preOperator == ')' && beOperator == '(')
            {
                throw new InvalidExpressionException("“)”右边不能跟“(”");
            }
            // An extra ')', as in "1)", meets the opening '=' and throws here.
            if (preOperator == '=' && beOperator == ')')
            {
                throw new InvalidExpressionException("表达式不能以“)”开头");
            }
        }

        /// <summary>
        /// 计算运算符的优先级
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        private static int _PRITest(char operation)
        {
            int i;
            if (!operatorDict.TryGetValue(operation, out i))
            {
                i = 0;
            }
            return i;
        }

        /// <summary>
        /// 将表达式用"="和空格包装起来。如："1+(2-3)*2+三"修改为"=1+(2-3)*2+三="
        /// </summary>
        /// <param name="exp">初始表达式</param>
        /// <returns>结果表达式</returns>
        private static string TrimExpression(string exp)
        {
            StringBuilder builder = new StringBuilder();
            // '=' is reserved for the sentinels, so text containing it past the first character is
            // rejected.
            if (exp.IndexOf('=') > 0)
            {
                throw new InvalidExpressionException("运算表达式中不能有“=”号");
            }
            string str = exp.Replace(" ", "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace(Environment.NewLine, "");
            builder.Append('=');
            builder.Append(str);
            builder.Append('=');
            // A '-' at the start of the text or right after '(' is unary and becomes '!':
            // "-3*(-2)" becomes "=!3*(!2)=". Every other '-' stays binary.
            for (int i = 0; i < builder.Length - 1; i++)
            {
                if (builder[i] == '-')
                {
                    if (i == 1 || builder[i - 1] == '(')
                    {
                        builder[i] = '!';
                    }
                }
            }
            return builder.ToString();
        }

        //判断数如果数字
        private EVarType _GetVarValue(IVariableHolder variableHolder, string name, out object obj)
        {
            if (variableHolder == null)
            {
                obj = 0.0;
                return EVarType.Numeric;
            }
            // A name the holder does not know is an error, not zero.
            if (!variableHolder.Exists(name))
            {
                throw new InvalidExpressionException("无效的字段名");
            }


            //变量的类型,首先判断变量的类型
            object o = variableHolder.GetVariable(name);
            // Null and non-numeric values come back as null, which '*' and '/' pass on and '+' and
            // '-' treat as 0. The exact text "****" returns Restrict, so Evaluate stops and
            // returns "****".
            if (o == null)
            {
                obj = null;
                return EVarType.Character;
            }
            if (o.ToString() == "") { obj = 0.0; return EVarType.Numeric; }//如果为空字符串，则当修改为0进行计算
            if ("****".Equals(o.ToString()))
            {
                obj = "****";
                return EVarType.Restrict;
            }

            double dvalVar = 0.0;
            if (double.TryParse(o.ToString(), out dvalVar))
            {
                obj = dvalVar;
                return EVarType.Numeric;
            }
            //属性变量的类型
            obj = null;
            return EVarType.Character;
        }








        /// <summary>
        /// Result of comparing the stacked operator with the incoming one: push it, cancel the
        /// pair, or reduce first.
        /// </summary>
        private enum EOperatorPriority
        {
            Below,
            Same,
            Above
        }

        /// <summary>
        /// Restrict marks the masked "****" value that ends evaluation early.
        /// </summary>
        private enum EVarType
        {
            Numeric,
            Restrict,
            Character,
            DBNull
        }

    }

    /// <summary>
    /// 无效的运算表达式.
    /// </summary>
    public class InvalidExpressionException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidExpressionException"/> class.
        /// </summary>

        public InvalidExpressionException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidExpressionException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>

        public InvalidExpressionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidExpressionException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public InvalidExpressionException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidExpressionException"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="info"/> parameter is null.
        /// </exception>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">
        /// The class name is null or <see cref="P:System.Exception.HResult"/> is zero (0).
        /// </exception>
        protected InvalidExpressionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }

}
