/*
 * Turns expression text into an AST by recursive descent and records which field names the text
 * uses. Parse pulls tokens one at a time through Consume, which keeps a current token and a
 * one-token look-ahead. Each Get method handles one precedence level and calls the next tighter
 * one: or, and, not, a single comparison, plus/minus, times/divide, then factors. The binary
 * levels share GetLeftCombineExpression, which builds the node type mapped to each operator
 * through reflection. Syntax errors throw ExpressionParserException with the offending token or
 * its position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galbenia.XiWa.Script.Internal.Expression
{
    /// <summary>
    /// Error type for failures while evaluating an expression, as opposed to parsing one. It keeps
    /// no state beyond what ExpressionBaseException holds.
    /// </summary>
    public class ExpressionRuntimeException:ExpressionBaseException
    {
        public ExpressionRuntimeException(string msg) : base(msg) { }

        public ExpressionRuntimeException(string msg, int line, int col) : base(msg, line, col) { }

        public ExpressionRuntimeException(string msg, Exception innerException, int line, int col) 
            : base(msg, innerException) { }

        public ExpressionRuntimeException(string msg, Token token) : base(msg, token) { }
    }

    /// <summary>
    /// 表达式语法分析器(Parser负责将token解析成各种对象表达) 
    /// </summary>
    internal class ExpressionParser
    {
        /// <summary>
        /// Token source. The parser reads it only through Consume and, in GetNumber, through its
        /// Peek.
        /// </summary>
        ExpressionLexer lexer;

        AST.Expression expression;

        /// <summary>
        /// Plain identifier names met during the last Parse, without duplicates and in order of
        /// first use. Parse replaces the list on each run. When the parser is built directly from a
        /// lexer, the list is null until Parse is called.
        /// </summary>
        private IList<string> fields;

        #region 构造器
        ExpressionParser()
            : this(string.Empty)
        {
        }

        public ExpressionParser(string data)
            : this(new ExpressionLexer(data))
        {
            fields = new List<string>();
        }

        public ExpressionParser(ExpressionLexer lexer)
        {
            this.lexer = lexer;
        }
        #endregion

        #region Token信息
        //当前token
        Token current;
        /// <summary>
        /// The token being examined: the one after the token Consume last returned.
        /// </summary>
        public Token Current
        {
            get { return current; }
            set { current = value; }
        }
        static IDictionary<TokenKind, String> kindNames;
        /// <summary>
        /// Runs once per type, so every parser instance shares the token-kind names used in error
        /// messages.
        /// </summary>
        static ExpressionParser()
        {
            kindNames = new Dictionary<TokenKind, string>();
            _InitKindNames(kindNames);
        }
        static void _InitKindNames(IDictionary<TokenKind, string> kindNames)
        {
            if (kindNames == null)
                return;
            kindNames.Clear();
            kindNames.Add(TokenKind.EOF, "结束标记");
            kindNames.Add(TokenKind.Numberic, "数字");
            kindNames.Add(TokenKind.Double,"浮点数");
            kindNames.Add(TokenKind.Integer, "整数");
            kindNames.Add(TokenKind.Function, "函数");
            kindNames.Add(TokenKind.Identity, "标识符");
            kindNames.Add(TokenKind.Plus, "“+”号");
            kindNames.Add(TokenKind.Sub, "“-”号");
            kindNames.Add(TokenKind.Multi, "“*”号");
            kindNames.Add(TokenKind.Division, "“/”号");
            kindNames.Add(TokenKind.Power, "“^”号");
            kindNames.Add(TokenKind.Mod, "“%”号");
            kindNames.Add(TokenKind.LParen, "“(”号");
            kindNames.Add(TokenKind.RParen, "“)”号");
            kindNames.Add(TokenKind.Comma, "“,”号");
            kindNames.Add(TokenKind.Quotation, "“\"”号");
            kindNames.Add(TokenKind.String, "字符串");
            kindNames.Add(TokenKind.StringStart, "字符串开始标记");
            kindNames.Add(TokenKind.StringEnd, "字符串结束标记");
            kindNames.Add(TokenKind.StringText, "字符串结束标记");
        }
        //下一个Token
        Token peek;
        public Token Peek
        {
            get { return peek; }
        }

        public IList<string> Fields
        {
            get { return fields; }
        }
        #endregion

        #region 语法分析入口
        /// <summary>
        /// 语法分析入口
        /// </summary>
        public AST.Expression Parse()
        {
            // The first Consume only loads Current from the lexer; its return value is the
            // still-empty current. Any token left after a full expression fails the EOF check
            // below. For example, a < b < c stops at the second '<'.
            Consume();
            fields = new List<string>();
            expression = GetExpression();
            if (Current.TokenKind != TokenKind.EOF)
            {
                throw new ExpressionParserException("表达式错误。", Current);
            }
            return expression;
        }
        #endregion

        #region 得到下一个token
        //得到下一个token
        private Token Consume()
        {
            // Returns the token being left and advances: Current becomes the lexer's next token,
            // and Peek is refreshed after it.
            Token result = current;
            current = lexer.Next();
            peek = lexer.Peek();
            return result;
        }

        //得到指定类型的token
        private Token Consume(TokenKind kind)
        {
            // Checks the kind of the token being consumed, not of the new Current. The exception
            // carries the new Current's line and column.
            Token result = Consume();
            if (result.TokenKind != kind)
            {
                throw new ExpressionParserException(
                    string.Format("解析表达式时在{0}行{1}列发现错误：需要{2}。",
                        current.Line, current.Col, GetKindName(kind), GetKindName(current.TokenKind)),
                        current.Line, current.Col);
            }
            return result;
        }

        string GetKindName(TokenKind kind)
        {
            string name = String.Empty;
            if (kindNames.TryGetValue(kind, out name))
                return name;
            return String.Empty;
        }

        #endregion

        #region 各种表达式分析

        private AST.Expression GetExpression()
        {
            //处理比较符号，比如"=","<","<="
            return GetConditionExpression();
        }

        private AST.Expression GetConditionExpression()
        {
            return GetOrConditionExpression();
        }

        /// <summary>
        /// Each binary level builds a fresh operator-to-node map and hands operands to the tighter
        /// level. This gives or the lowest precedence, so a or b and c groups as a or (b and c).
        /// </summary>
        private AST.Expression GetOrConditionExpression()
        {

            IDictionary<TokenKind, Type> dict = new Dictionary<TokenKind, Type>();
            dict.Add(TokenKind.Or, typeof(AST.OrConditionExpression));
            return GetLeftCombineExpression(dict, delegate() { return GetAndConditionExpression(); });
            
        }

        private AST.Expression GetAndConditionExpression()
        {
            IDictionary<TokenKind, Type> dict = new Dictionary<TokenKind, Type>();
            dict.Add(TokenKind.And, typeof(AST.AndConditionExpression));
            return GetLeftCombineExpression(dict, delegate() { return GetNotConditionExpression(); });
        }

        /// <summary>
        /// not is accepted only before a parenthesised condition. not(a &lt; 1) parses, while not a
        /// &lt; 1 fails in Consume(LParen). The inner expression is flagged HasParentheses.
        /// </summary>
        private AST.Expression GetNotConditionExpression()
        {
            if(Current.TokenKind == TokenKind.Not)
            {
                Token not = Consume();
                Consume(TokenKind.LParen);
                AST.Expression e = GetConditionExpression();
                e.HasParentheses = true;
                Consume(TokenKind.RParen);
                return new AST.NotExpression(not, e);
            }
            return GetCompareExpression();
        }

        /// <summary>
        /// At most one comparison per operand pair, and only &gt;, &lt; and = become nodes here.
        /// With no comparison following, the numeric expression is returned unchanged and the next
        /// token is left for the caller.
        /// </summary>
        private AST.Expression GetCompareExpression()
        {
            AST.Expression left = GetNumberExpression();
            if (Current.TokenKind == TokenKind.Greater)
            {
                Consume();
                return new AST.GreaterConditionExprssion(left, GetNumberExpression());
            }
            else if (Current.TokenKind == TokenKind.Less)
            {
                Consume();
                return new AST.LessConditionExprssion(left, GetNumberExpression());
            }
            else if (Current.TokenKind == TokenKind.Equal)
            {
                Consume();
                return new AST.EqualCompareConditionExprssion(left, GetNumberExpression());
            }
            return left;
        }

        private AST.Expression GetNumberExpression()
        {
            AST.Expression result = GetAddSubExpression();
            return result;
        }

        /// <summary>
        /// Left-associative: 8 - 3 - 2 is built as Sub(Sub(8, 3), 2), which evaluates to 3, not 7.
        /// </summary>
        private AST.Expression GetAddSubExpression()
        {
            Dictionary<TokenKind, Type> dict = new Dictionary<TokenKind, Type>();
            dict.Add(TokenKind.Plus, typeof(AST.PlusNumberExpression));
            dict.Add(TokenKind.Sub, typeof(AST.SubNumberExpression));
            return GetLeftCombineExpression(dict, delegate() { return GetMultiDivExpression(); });
        }

        /// <summary>
        /// Binds tighter than plus and minus because each of their operands comes from here: 1 + 2
        /// * 3 becomes Plus(1, Multi(2, 3)).
        /// </summary>
        private AST.Expression GetMultiDivExpression()
        {
            Dictionary<TokenKind, Type> dict = new Dictionary<TokenKind, Type>();
            dict.Add(TokenKind.Multi, typeof(AST.MultiNumberExpression));
            dict.Add(TokenKind.Division, typeof(AST.DivisionNumberExpression));
            return GetLeftCombineExpression(dict, delegate() { return GetFactorExpression(); });
        }

        private AST.Expression GetFactorExpression()
        {
            AST.Expression fact = null;
            // A parenthesised factor re-enters at the top level, so conditions and comparisons can
            // be nested inside parentheses. The resulting node is flagged HasParentheses.
            if (Current.TokenKind == TokenKind.LParen)
            {
                Consume();
                fact = GetExpression();
                Consume(TokenKind.RParen);
                fact.HasParentheses = true;
                return fact;
            }
            // String tokens are rejected outright. Anything that is not a parenthesis, string or
            // identifier goes to GetNumber, which raises the error if it is not a number either.
            if (Current.TokenKind == TokenKind.String)
            {
                throw new ExpressionParserException("表达式中不支持字符串",Current);
            }
            if (Current.TokenKind == TokenKind.Identity)
            {
                return GetIdentity();
            }
            return GetNumber();
        }

        private AST.Expression GetIdentity()
        {
            Token identityToken = Consume();
            IList<AST.Expression> arguments = null;
            // An identifier followed by '(' is a function call: its arguments are parsed and
            // CreateFunction builds the node. Function names are not recorded in fields.
            if (Current.TokenKind == TokenKind.LParen)
            {
                Consume();
                arguments = GetArguments();
                Consume(TokenKind.RParen);
                return AST.FunctionExpression.CreateFunction(identityToken, arguments);
            }

            //获取表达式中使用的字段名称
            if (!fields.Contains(identityToken.Data))
            {
                // Plain identifiers count as field references. For a + b * a the list ends as [a,
                // b].
                fields.Add(identityToken.Data);
            }
            AST.IdentityNumberExpression ine = new AST.IdentityNumberExpression(identityToken);
            return ine;
        }

        /// <summary>
        /// Current is a literal here, so Peek shows the token right after it, and input such as
        /// 3abc is rejected. A sign is accepted only directly before a numeric literal: -5 gives a
        /// NumberExpression with the negative flag, while -x or -(1) throws.
        /// </summary>
        private AST.Expression GetNumber()
        {
            //如果数字后边跟着是标识符，则应该报错了。
            if (lexer.Peek().TokenKind == TokenKind.Identity)
            {
                throw new ExpressionParserException(
                    "解析表达式时在{0}行{1}列错误：数字后边只能跟运算符或括号，不能是其它字符。" +
                    "如果想输入一个字段，请注意字段名不能以数字打头。", Current);
            }
            else
            {
                if (Current.TokenKind == TokenKind.Sub || Current.TokenKind == TokenKind.Plus)
                {
                    bool isNeative = (Consume().TokenKind == TokenKind.Sub);
                    if (Current.TokenKind == TokenKind.Numberic)
                    {
                        Token nt = Consume();
                        return new AST.NumberExpression(nt, isNeative);
                    }
                    else
                    {
                        throw new ExpressionParserException("表达式语法错误：出现负号但是后边的操作数不是数字。",Current);
                    }
                }
                else if (Current.TokenKind == TokenKind.Numberic)
                {
                    Token nt = Consume();
                    return new AST.NumberExpression(nt);
                }
                else 
                {
                    throw new ExpressionParserException("表达式语法错误：在{0}行{1}列读取操作数时出现不可预期的字符。",Current);
                }
            }
        }

        private IList<AST.Expression> GetArguments()
        {
            // An immediate ')' gives an empty list, so f() is valid. Otherwise arguments are full
            // expressions separated by commas, and the caller consumes the closing ')'.
            if (Current.TokenKind == TokenKind.RParen)
            {
                return new List<AST.Expression>();
            }
            IList<AST.Expression> results = new List< AST.Expression>();
            while (true)
            {
                AST.Expression expr = GetExpression();
                results.Add(expr);

                if (Current.TokenKind != TokenKind.Comma)
                {
                    break;
                }
                Consume(TokenKind.Comma);
            }
            return results;
        }

        #endregion

        /// <summary>
        /// Parses one operand with func. While Current is an operator in dict, it consumes the
        /// operator and builds the mapped node from the result so far and the next operand, which
        /// makes every such level left-associative. The node type needs a constructor taking two
        /// Expressions, or InvalidProgramException is thrown. Exceptions from that constructor are
        /// unwrapped from the reflection wrapper, so callers see the original exception type.
        /// </summary>
        private AST.Expression GetLeftCombineExpression(IDictionary<TokenKind, Type> dict, Func<AST.Expression> func)
        {
            AST.Expression result = func.Invoke();
            while (dict.ContainsKey(Current.TokenKind))
            {
                Type type;
                if (!dict.TryGetValue(Current.TokenKind, out type))
                {
                    throw new InvalidProgramException();
                }
                Consume();
                System.Reflection.ConstructorInfo ci = type.GetConstructor(new Type[] { typeof(AST.Expression), typeof(AST.Expression) });
                if (ci == null)
                {
                    throw new InvalidProgramException();
                }
                try
                {
                    result = ci.Invoke(new object[] { result, func.Invoke() }) as AST.Expression ;
                }
                catch (System.Reflection.TargetInvocationException tie)
                {
                    throw tie.InnerException;
                }
            }
            return result;
        }

        /// <summary>
        /// Nested parameterless delegate. Inside this class, the Func named in
        /// GetLeftCombineExpression's parameter is this type.
        /// </summary>
        delegate TResult Func<TResult>();
    }
}
