/*
 * Checks and evaluates arithmetic expressions in three ways. IsExperssion validates syntax with a
 * regex, and ExpressionResault2 hands the string to DataTable.Compute. ExpressionResault3 turns
 * infix text into '|'-separated reverse Polish tokens with an operator stack, using
 * verifyOperatorPriority for precedence. CaculateExpression then evaluates those tokens pairwise
 * through calculate. The reverse Polish path accepts only unsigned numbers, + - * / and
 * parentheses, and computes in float.
 */
namespace CarpaServer.Buy
{
    using System;
    using System.Text.RegularExpressions;
    using System.Data;
    using System.Collections;


    public class ExpressionClass
    {
        //判断一个字符串是否为合法数学表达式
        public static bool IsExperssion(string experssion)
        {
            // Balancing groups track parentheses: each '(' pushes a capture onto o, each ')' pops
            // one, and (?(o)(?!)) fails if any capture remains. Operands are digit runs or a
            // single letter, optionally followed by a dotted part. For example, "(a+2)*b" matches
            // but "(a+2" does not.
            string patten = @"^[-+]?(?:(?<o>\()[-+]?)*(?:[0-9]+|[a-z])(?:\.(?:[0-9]+|[a-z]))?(?:(?<-o>\)))*(?:[-+*/](?:(?<o>\()[-+]?)*(?:[0-9]+|[a-z])(?:\.(?:[0-9]+|[a-z]))?(?:(?<-o>\)))*)*(?(o)(?!))$";
            Regex regex = new Regex(patten);
            bool isBalance = regex.IsMatch(experssion.ToLower());
            return isBalance;

        }

        public static string SystemExpression = "[b]+[h]+[k]+[m]-[n]-[e]";

        /// <summary>
        /// Returns whatever DataTable.Compute yields for the expression with an empty filter. Any
        /// exception, such as a syntax error, gives null instead.
        /// </summary>
        public static object ExpressionResault2(string stringExpression)
        {
            try
            {
                DataTable dt = new DataTable();
                return dt.Compute(stringExpression, "");
            }
            catch
            {
                return null;
            }
        }

        //表达式的逆波兰算法
        public static object ExpressionResault3(string Expression)
        {
            //创建堆栈
            ArrayList operatorarray = new ArrayList();//存储操作符和左右括号
            string PolandExperssion = "";//存储逆波兰式

            string temp = "";
            string tempoperator;
            Expression = Expression.Replace(" ", "");//去除表达式中的以个字符
            // Worked example for "2+3*4". The output gets 2|3|4|, and + then * are pushed because
            // * outranks +. The final drain appends *|+, and evaluation gives 3*4=12, then 2+12,
            // returning "14".
            while (Expression.Length > 0)
            {
                // lengthBefore lets the end of each pass detect a character that none of the
                // branches consumed.
                int lengthBefore = Expression.Length;
                temp = "";
                // Digits and decimal points are collected into one operand.
                if (char.IsNumber(Expression[0]))
                {
                    while (char.IsNumber(Expression[0]) || Expression[0] == '.')
                    {
                        temp += Expression[0].ToString();

                        Expression = Expression.Substring(1);

                        if (Expression == "")
                        {
                            break;
                        }
                    }
                    // Each output token ends with '|', the separator CaculateExpression splits on.
                    PolandExperssion = PolandExperssion + temp + "|";

                }
                // The checks below are separate ifs, so one pass may consume a number, a bracket
                // and an operator in turn; each check tests Length first.
                if (Expression.Length > 0 && Expression[0].ToString() == "(")
                {
                    operatorarray.Add("(");
                    Expression = Expression.Substring(1);
                }
                temp = "";
                // A ')' pops operators to the output until the matching '(' is found and
                // discarded. If no '(' is on the stack, indexing at Count-1 throws
                // ArgumentOutOfRangeException.
                if (Expression.Length > 0 && Expression[0].ToString() == ")")
                {
                    while (true)
                    {
                        if (operatorarray[operatorarray.Count - 1].ToString() != "(")
                        {
                            temp = temp + operatorarray[operatorarray.Count - 1].ToString() + "|";

                            operatorarray.RemoveAt(operatorarray.Count - 1);
                        }
                        else
                        {
                            operatorarray.RemoveAt(operatorarray.Count - 1);
                            break;
                        }
                    }
                    PolandExperssion = PolandExperssion + temp;
                    Expression = Expression.Substring(1);
                }

                temp = "";
                if (Expression.Length > 0 && (Expression[0].ToString() == "*" || Expression[0].ToString() == "/" || Expression[0].ToString() == "+" || Expression[0].ToString() == "-")) //若是运算符时分以下情况分开计算                             
                {
                    tempoperator = Expression[0].ToString();
                    if (operatorarray.Count > 0)
                    {
                        // Push when the new operator outranks the top or the top is "(". Otherwise
                        // operators are popped to the output until one is outranked or "(" is reached, then it is pushed.
                        if (operatorarray[operatorarray.Count - 1].ToString() == "(" || verifyOperatorPriority(tempoperator, operatorarray[operatorarray.Count - 1].ToString()))
                        {
                            operatorarray.Add(tempoperator);
                        }
                        else
                        {
                            // Equal precedence does not count as outranking. So "8-2-1" pops the
                            // first '-' before pushing the second, giving 8|2|-|1|- and the result
                            // 5, evaluated left to right.
                            while (operatorarray.Count > 0 && operatorarray[operatorarray.Count - 1].ToString() != "(" && !verifyOperatorPriority(tempoperator, operatorarray[operatorarray.Count - 1].ToString()))
                            {
                                temp = temp + operatorarray[operatorarray.Count - 1].ToString() + "|";
                                operatorarray.RemoveAt(operatorarray.Count - 1);
                            }
                            operatorarray.Add(tempoperator);
                            PolandExperssion = PolandExperssion + temp;
                        }
                    }
                    else
                    {
                        operatorarray.Add(tempoperator);
                    }
                    Expression = Expression.Substring(1);
                }

                // Anything that is not a digit, bracket or operator, such as a letter, leaves
                // Length unchanged and raises FormatException instead of looping forever.
                if (Expression.Length == lengthBefore)
                {
                    throw new FormatException("Unexpected character in expression.");
                }
            }
            temp = "";
            // Operators still on the stack are emitted from the top down.
            while (operatorarray.Count != 0)
            {
                temp = temp + operatorarray[operatorarray.Count - 1].ToString() + "|";
                operatorarray.RemoveAt(operatorarray.Count - 1);
            }
            // Trims the trailing "|".
            PolandExperssion = (PolandExperssion + temp).TrimEnd('|');
            // The result is the string form of a float, returned as object.
            return CaculateExpression(PolandExperssion);
        }

        //求逆波兰中缀表达式的值
        private static string CaculateExpression(string Expression)
        {
            // Operands are kept as strings on operandarray. Each operator pops the right operand
            // first, then the left, and pushes the result back as text.
            ArrayList operandarray = new ArrayList();

            Expression = Expression.Replace(" ", "");//去除表达式中的以个字符
            float operand1, operand2;

            String[] ExpArray = Expression.Split('|');

            for (int i = 0; i < ExpArray.Length; i++)
            {
                // A token counts as an operand when its first character is numeric; anything else
                // is treated as an operator.
                if (char.IsNumber(ExpArray[i], 0))
                {
                    operandarray.Add(ExpArray[i].ToString());
                }
                else
                {
                    // An operator with fewer than two operands on the stack throws
                    // ArgumentOutOfRangeException. A leading "-5", which becomes 5|-, is one such
                    // case.
                    operand2 = (float)Convert.ToDouble(operandarray[operandarray.Count - 1]);
                    operandarray.RemoveAt(operandarray.Count - 1);
                    operand1 = (float)Convert.ToDouble(operandarray[operandarray.Count - 1]);
                    operandarray.RemoveAt(operandarray.Count - 1);
                    operandarray.Add(calculate(operand1, operand2, ExpArray[i]).ToString());
                }
            }

            // For a well-formed expression exactly one value remains, and it is returned.
            return operandarray[0].ToString();
        }
        //计算两个数中缀数值表达式
        private static float calculate(float operand1, float operand2, string operator2)
        {

            // An operator outside these four leaves operand1 unchanged. Float division by zero
            // yields infinity or NaN rather than throwing.
            switch (operator2)
            {
                case "*": operand1 = operand1 * operand2; break;
                case "/": operand1 = operand1 / operand2; break;
                case "+": operand1 = operand1 + operand2; break;
                case "-": operand1 = operand1 - operand2; break;
            }
            return operand1;
        }

        //判断两个操作符的优先级
        private static bool verifyOperatorPriority(string Operator1, string Operator2)
        {
            // True only when Operator1 is * or / and Operator2 is + or -. Every other pair gives
            // false, including operators of equal precedence.
            if (Operator1 == "*" && Operator2 == "+")
            {
                return true;
            }
            else if (Operator1 == "*" && Operator2 == "-")
            {
                return true;
            }
            else if (Operator1 == "/" && Operator2 == "+")
            {
                return true;
            }
            else if (Operator1 == "/" && Operator2 == "-")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
