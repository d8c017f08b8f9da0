using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Galbenia.Web.Script.Internal
{
    /// <summary>
    /// Expressions of scripts. An attribute or text is either plain ("abc"), one expression
    /// ("${a.b}": its value as it is) or a mix ("x${a}y": the parts joined as text).
    /// Inside ${...}: names (variables of the context), member access (a.b, a['b'], a[0]),
    /// method calls (a.b(1)), literals ('text', "text", 12, 1.5, true, false, null), and the
    /// operators ! not - empty, * / % div mod, + -, &lt; &gt; &lt;= &gt;= lt gt le ge, == != eq ne,
    /// &amp;&amp; and, || or, and ?: .
    /// </summary>
    internal static class ExpressionFactory
    {
        internal static IExpression Create(string text)
        {
            if (text == null || text.IndexOf("${", StringComparison.Ordinal) < 0)
            {
                return new ConstantExpression(text);
            }
            List<object> parts = Split(text);
            if (parts.Count == 1 && parts[0] is Node)
            {
                return new NodeExpression((Node)parts[0], text);
            }
            return new CompositeExpression(parts, text);
        }

        internal static bool HasExpression(string text)
        {
            return text != null && text.IndexOf("${", StringComparison.Ordinal) >= 0;
        }

        /// <summary>
        /// Text and parsed ${...} parts in order.
        /// </summary>
        internal static List<object> Split(string text)
        {
            List<object> parts = new List<object>();
            int pos = 0;
            while (pos < text.Length)
            {
                int start = text.IndexOf("${", pos, StringComparison.Ordinal);
                if (start < 0)
                {
                    parts.Add(text.Substring(pos));
                    break;
                }
                if (start > pos) parts.Add(text.Substring(pos, start - pos));
                int end = FindEnd(text, start + 2);
                parts.Add(new ExpressionParser(text.Substring(start + 2, end - start - 2)).ParseAll());
                pos = end + 1;
            }
            return parts;
        }

        private static int FindEnd(string text, int pos)
        {
            char quote = '\0';
            for (int i = pos; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0')
                {
                    if (c == quote) quote = '\0';
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '}')
                {
                    return i;
                }
            }
            throw new ScriptException("表达式没有结束的“}”：" + text);
        }

        #region Values

        internal static bool ToBool(object value)
        {
            if (value == null || value is DBNull) return false;
            if (value is bool) return (bool)value;
            string s = value as string;
            if (s != null) return String.Equals(s.Trim(), "true", StringComparison.OrdinalIgnoreCase);
            if (IsNumber(value)) return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0;
            return true;
        }

        internal static string ToText(object value)
        {
            if (value == null || value is DBNull) return String.Empty;
            if (value is bool) return (bool)value ? "true" : "false";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static IEnumerator ToEnumerator(object value)
        {
            if (value == null || value is DBNull) return new object[0].GetEnumerator();
            string s = value as string;
            if (s != null) return s.Split(',').GetEnumerator();
            DataTable table = value as DataTable;
            if (table != null) return table.Rows.GetEnumerator();
            IEnumerable items = value as IEnumerable;
            if (items != null) return items.GetEnumerator();
            return new object[] { value }.GetEnumerator();
        }

        internal static bool IsNumber(object value)
        {
            return value is int || value is long || value is decimal || value is double || value is float
                || value is short || value is byte || value is uint || value is ulong || value is ushort || value is sbyte;
        }

        internal static bool IsEmpty(object value)
        {
            if (value == null || value is DBNull) return true;
            string s = value as string;
            if (s != null) return s.Length == 0;
            ICollection c = value as ICollection;
            return c != null && c.Count == 0;
        }

        /// <summary>
        /// A member of an object: a context variable, a dictionary entry, a row's column, a
        /// property or field; null when there is none.
        /// </summary>
        internal static object GetMember(object target, object key)
        {
            if (target == null || key == null) return null;
            string name = key as string;
            ScriptContext context = target as ScriptContext;
            if (context != null && name != null) return context[name];
            IPropertyGetter getter = target as IPropertyGetter;
            if (getter != null && name != null) return getter.GetValue(name);
            IDictionary<string, object> dictionary = target as IDictionary<string, object>;
            if (dictionary != null && name != null)
            {
                object v;
                return dictionary.TryGetValue(name, out v) ? v : null;
            }
            IDictionary map = target as IDictionary;
            if (map != null) return map.Contains(key) ? map[key] : null;
            DataRow row = target as DataRow;
            if (row != null)
            {
                object v = name != null ? (row.Table.Columns.Contains(name) ? row[name] : null) : row[Convert.ToInt32(key, CultureInfo.InvariantCulture)];
                return v is DBNull ? null : v;
            }
            if (!(key is string))
            {
                IList list = target as IList;
                if (list != null)
                {
                    int index = Convert.ToInt32(key, CultureInfo.InvariantCulture);
                    return index >= 0 && index < list.Count ? list[index] : null;
                }
            }
            if (name == null) return null;
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null && property.GetIndexParameters().Length == 0) return property.GetValue(target, null);
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return field != null ? field.GetValue(target) : null;
        }

        internal static object Call(object target, string name, object[] args)
        {
            if (target == null) return null;
            foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!String.Equals(method.Name, name, StringComparison.OrdinalIgnoreCase)) continue;
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length != args.Length) continue;
                object[] converted = new object[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    converted[i] = Galbenia.Web.Ajax.Serialization.ObjectConverter.ConvertObjectToType(args[i], parameters[i].ParameterType, null);
                }
                return method.Invoke(target, converted);
            }
            throw new ScriptException(String.Format("{0} 没有 {1} 个参数的方法 {2}", target.GetType().FullName, args.Length, name));
        }

        internal static int Compare(object a, object b)
        {
            if (IsNumber(a) && IsNumber(b) || IsNumber(a) && b is string || a is string && IsNumber(b))
            {
                return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
            }
            if (a is DateTime && b is DateTime) return ((DateTime)a).CompareTo((DateTime)b);
            return String.CompareOrdinal(ToText(a), ToText(b));
        }

        internal static bool AreEqual(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null && b == null;
            if (IsNumber(a) && IsNumber(b)) return Compare(a, b) == 0;
            if (a is bool || b is bool) return ToBool(a) == ToBool(b);
            if (a is Enum || b is Enum) return String.Equals(ToText(a), ToText(b), StringComparison.OrdinalIgnoreCase)
                || (IsNumber(a) || IsNumber(b)) && Convert.ToInt64(a, CultureInfo.InvariantCulture) == Convert.ToInt64(b, CultureInfo.InvariantCulture);
            if (a.GetType() == b.GetType()) return a.Equals(b);
            return ToText(a) == ToText(b);
        }

        #endregion
    }

    internal abstract class ExpressionBase : IExpression
    {
        public abstract object Evaluate(ScriptContext context);

        public bool EvaluateAsBool(ScriptContext context)
        {
            return ExpressionFactory.ToBool(Evaluate(context));
        }

        public string EvaluateAsString(ScriptContext context)
        {
            return ExpressionFactory.ToText(Evaluate(context));
        }

        public IEnumerator EvaluateAsEnumerator(ScriptContext context)
        {
            return ExpressionFactory.ToEnumerator(Evaluate(context));
        }
    }

    internal sealed class ConstantExpression : ExpressionBase
    {
        private readonly string text;

        internal ConstantExpression(string text)
        {
            this.text = text;
        }

        public override object Evaluate(ScriptContext context)
        {
            return text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    internal sealed class NodeExpression : ExpressionBase
    {
        private readonly Node node;
        private readonly string text;

        internal NodeExpression(Node node, string text)
        {
            this.node = node;
            this.text = text;
        }

        public override object Evaluate(ScriptContext context)
        {
            return node.Evaluate(context);
        }

        public override string ToString()
        {
            return text;
        }
    }

    internal sealed class CompositeExpression : ExpressionBase
    {
        private readonly List<object> parts;
        private readonly string text;

        internal CompositeExpression(List<object> parts, string text)
        {
            this.parts = parts;
            this.text = text;
        }

        public override object Evaluate(ScriptContext context)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object part in parts)
            {
                Node node = part as Node;
                sb.Append(node != null ? ExpressionFactory.ToText(node.Evaluate(context)) : (string)part);
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            return text;
        }
    }

    #region Syntax tree

    internal abstract class Node
    {
        internal abstract object Evaluate(ScriptContext context);
    }

    internal sealed class LiteralNode : Node
    {
        private readonly object value;
        internal LiteralNode(object value) { this.value = value; }
        internal override object Evaluate(ScriptContext context) { return value; }
    }

    internal sealed class VariableNode : Node
    {
        private readonly string name;
        internal VariableNode(string name) { this.name = name; }
        internal string Name { get { return name; } }
        internal override object Evaluate(ScriptContext context) { return context[name]; }
    }

    internal sealed class MemberNode : Node
    {
        private readonly Node target;
        private readonly Node key;
        internal MemberNode(Node target, Node key) { this.target = target; this.key = key; }
        internal override object Evaluate(ScriptContext context)
        {
            return ExpressionFactory.GetMember(target.Evaluate(context), key.Evaluate(context));
        }
    }

    internal sealed class CallNode : Node
    {
        private readonly Node target;
        private readonly string name;
        private readonly List<Node> args;
        internal CallNode(Node target, string name, List<Node> args) { this.target = target; this.name = name; this.args = args; }
        internal override object Evaluate(ScriptContext context)
        {
            object[] values = new object[args.Count];
            for (int i = 0; i < values.Length; i++) values[i] = args[i].Evaluate(context);
            return ExpressionFactory.Call(target.Evaluate(context), name, values);
        }
    }

    internal sealed class UnaryNode : Node
    {
        private readonly string op;
        private readonly Node operand;
        internal UnaryNode(string op, Node operand) { this.op = op; this.operand = operand; }
        internal override object Evaluate(ScriptContext context)
        {
            object v = operand.Evaluate(context);
            switch (op)
            {
                case "!": return !ExpressionFactory.ToBool(v);
                case "empty": return ExpressionFactory.IsEmpty(v);
                default: return -Convert.ToDecimal(v, CultureInfo.InvariantCulture);
            }
        }
    }

    internal sealed class ConditionalNode : Node
    {
        private readonly Node test, whenTrue, whenFalse;
        internal ConditionalNode(Node test, Node whenTrue, Node whenFalse) { this.test = test; this.whenTrue = whenTrue; this.whenFalse = whenFalse; }
        internal override object Evaluate(ScriptContext context)
        {
            return ExpressionFactory.ToBool(test.Evaluate(context)) ? whenTrue.Evaluate(context) : whenFalse.Evaluate(context);
        }
    }

    internal sealed class BinaryNode : Node
    {
        private readonly string op;
        private readonly Node left, right;
        internal BinaryNode(string op, Node left, Node right) { this.op = op; this.left = left; this.right = right; }

        internal override object Evaluate(ScriptContext context)
        {
            object a = left.Evaluate(context);
            switch (op)
            {
                case "&&": return ExpressionFactory.ToBool(a) && ExpressionFactory.ToBool(right.Evaluate(context));
                case "||": return ExpressionFactory.ToBool(a) || ExpressionFactory.ToBool(right.Evaluate(context));
            }
            object b = right.Evaluate(context);
            switch (op)
            {
                case "==": return ExpressionFactory.AreEqual(a, b);
                case "!=": return !ExpressionFactory.AreEqual(a, b);
                case "<": return ExpressionFactory.Compare(a, b) < 0;
                case ">": return ExpressionFactory.Compare(a, b) > 0;
                case "<=": return ExpressionFactory.Compare(a, b) <= 0;
                case ">=": return ExpressionFactory.Compare(a, b) >= 0;
                case "+":
                    if ((a is string || b is string) && !(ExpressionFactory.IsNumber(a) && ExpressionFactory.IsNumber(b)))
                    {
                        decimal x, y;
                        if (!(Decimal.TryParse(ExpressionFactory.ToText(a), NumberStyles.Number, CultureInfo.InvariantCulture, out x)
                            && Decimal.TryParse(ExpressionFactory.ToText(b), NumberStyles.Number, CultureInfo.InvariantCulture, out y)))
                        {
                            return ExpressionFactory.ToText(a) + ExpressionFactory.ToText(b);
                        }
                    }
                    return Number(a) + Number(b);
                case "-": return Number(a) - Number(b);
                case "*": return Number(a) * Number(b);
                case "/": return Number(a) / Number(b);
                default: return Number(a) % Number(b);
            }
        }

        private static decimal Number(object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }
    }

    #endregion

    /// <summary>
    /// Recursive descent over the text inside ${...}.
    /// </summary>
    internal sealed class ExpressionParser
    {
        private readonly string text;
        private int pos;

        internal ExpressionParser(string text)
        {
            this.text = text;
        }

        internal Node ParseAll()
        {
            Node node = ParseConditional();
            SkipSpace();
            if (pos < text.Length) throw Error("多余的“" + text.Substring(pos) + "”");
            return node;
        }

        private Exception Error(string message)
        {
            return new ScriptException("表达式“" + text + "”有误：" + message);
        }

        private void SkipSpace()
        {
            while (pos < text.Length && Char.IsWhiteSpace(text[pos])) pos++;
        }

        private bool Accept(string token)
        {
            SkipSpace();
            if (String.CompareOrdinal(text, pos, token, 0, token.Length) != 0) return false;
            if (Char.IsLetter(token[0]))
            {
                int after = pos + token.Length;
                if (after < text.Length && (Char.IsLetterOrDigit(text[after]) || text[after] == '_')) return false;
            }
            pos += token.Length;
            return true;
        }

        private void Expect(string token)
        {
            if (!Accept(token)) throw Error("缺少“" + token + "”");
        }

        private Node ParseConditional()
        {
            Node test = ParseOr();
            if (Accept("?"))
            {
                Node whenTrue = ParseConditional();
                Expect(":");
                return new ConditionalNode(test, whenTrue, ParseConditional());
            }
            return test;
        }

        private Node ParseOr()
        {
            Node left = ParseAnd();
            while (Accept("||") || Accept("or")) left = new BinaryNode("||", left, ParseAnd());
            return left;
        }

        private Node ParseAnd()
        {
            Node left = ParseEquality();
            while (Accept("&&") || Accept("and")) left = new BinaryNode("&&", left, ParseEquality());
            return left;
        }

        private Node ParseEquality()
        {
            Node left = ParseRelational();
            while (true)
            {
                if (Accept("==") || Accept("eq")) left = new BinaryNode("==", left, ParseRelational());
                else if (Accept("!=") || Accept("ne")) left = new BinaryNode("!=", left, ParseRelational());
                else return left;
            }
        }

        private Node ParseRelational()
        {
            Node left = ParseAdditive();
            while (true)
            {
                if (Accept("<=") || Accept("le")) left = new BinaryNode("<=", left, ParseAdditive());
                else if (Accept(">=") || Accept("ge")) left = new BinaryNode(">=", left, ParseAdditive());
                else if (Accept("<") || Accept("lt")) left = new BinaryNode("<", left, ParseAdditive());
                else if (Accept(">") || Accept("gt")) left = new BinaryNode(">", left, ParseAdditive());
                else return left;
            }
        }

        private Node ParseAdditive()
        {
            Node left = ParseMultiplicative();
            while (true)
            {
                if (Accept("+")) left = new BinaryNode("+", left, ParseMultiplicative());
                else if (Accept("-")) left = new BinaryNode("-", left, ParseMultiplicative());
                else return left;
            }
        }

        private Node ParseMultiplicative()
        {
            Node left = ParseUnary();
            while (true)
            {
                if (Accept("*")) left = new BinaryNode("*", left, ParseUnary());
                else if (Accept("/") || Accept("div")) left = new BinaryNode("/", left, ParseUnary());
                else if (Accept("%") || Accept("mod")) left = new BinaryNode("%", left, ParseUnary());
                else return left;
            }
        }

        private Node ParseUnary()
        {
            if (Accept("!") || Accept("not")) return new UnaryNode("!", ParseUnary());
            if (Accept("empty")) return new UnaryNode("empty", ParseUnary());
            if (Accept("-")) return new UnaryNode("-", ParseUnary());
            return ParsePostfix(ParsePrimary());
        }

        private Node ParsePostfix(Node node)
        {
            while (true)
            {
                if (Accept("."))
                {
                    string name = ParseName();
                    if (Accept("(")) node = new CallNode(node, name, ParseArguments());
                    else node = new MemberNode(node, new LiteralNode(name));
                }
                else if (Accept("["))
                {
                    Node key = ParseConditional();
                    Expect("]");
                    node = new MemberNode(node, key);
                }
                else
                {
                    return node;
                }
            }
        }

        private List<Node> ParseArguments()
        {
            List<Node> args = new List<Node>();
            if (Accept(")")) return args;
            do
            {
                args.Add(ParseConditional());
            }
            while (Accept(","));
            Expect(")");
            return args;
        }

        private string ParseName()
        {
            SkipSpace();
            int start = pos;
            while (pos < text.Length && (Char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '$')) pos++;
            if (start == pos) throw Error("缺少名称");
            return text.Substring(start, pos - start);
        }

        private Node ParsePrimary()
        {
            SkipSpace();
            if (pos >= text.Length) throw Error("不完整");
            char c = text[pos];
            if (Accept("("))
            {
                Node inner = ParseConditional();
                Expect(")");
                return inner;
            }
            if (c == '\'' || c == '"')
            {
                int end = text.IndexOf(c, pos + 1);
                if (end < 0) throw Error("字符串没有结束");
                string s = text.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                return new LiteralNode(s);
            }
            if (Char.IsDigit(c))
            {
                int start = pos;
                while (pos < text.Length && (Char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
                string number = text.Substring(start, pos - start);
                if (number.IndexOf('.') >= 0) return new LiteralNode(Decimal.Parse(number, CultureInfo.InvariantCulture));
                long l = Int64.Parse(number, CultureInfo.InvariantCulture);
                return new LiteralNode(l >= Int32.MinValue && l <= Int32.MaxValue ? (object)(int)l : l);
            }
            if (Accept("true")) return new LiteralNode(true);
            if (Accept("false")) return new LiteralNode(false);
            if (Accept("null")) return new LiteralNode(null);
            return new VariableNode(ParseName());
        }
    }
}
