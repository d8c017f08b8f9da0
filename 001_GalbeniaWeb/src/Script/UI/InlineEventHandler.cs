/*
 * Turns inline event scripts written as "#{...}" into JavaScript function source that takes a
 * sender argument. Parse trims the text and, when it starts with '#', checks the braces. It then
 * hands the inner text to InlineEventParser and replaces the script with the result of Eval. Eval
 * rewrites each word match through DoMatchEval, which turns bare identifiers into form fields and
 * words after a dot into getter calls. DoMatchEval also records in useForm whether a form variable
 * must be declared.
 */
using System;
using System.Text.RegularExpressions;

namespace Galbenia.Web.Script.UI
{
    public static class InlineEventHandler
    {
        public static bool Parse(ref string script)
        {
            if (script == null) throw new ArgumentNullException("script");

            // The trimmed text is written back through the ref parameter even when the script is
            // not inline and false is returned.
            script = script.Trim();
            Int32 length = script.Length;
            if (length > 0 && script[0] == '#')
            {
                // A valid script needs at least one character between "#{" and the final "}":
                // "#{}" has length 3 and is rejected, while "#{x}" passes.
                if (length <= 3 || script[1] != '{' || script[length - 1] != '}')
                    throw new ArgumentException("内联事件脚本“" + script + "”语法错，请用“#{”开始、用“}”结束");
                // Substring(2, length - 3) drops the leading "#{" and the trailing "}", so
                // "#{a.b}" yields "a.b".
                InlineEventParser parser = new InlineEventParser(script.Substring(2, length - 3).Trim());
                script = parser.Eval();
                return true;
            }
            else
                return false;
        }

        private class InlineEventParser
        {
            private String script;
            private Int32 length;
            private Boolean useForm;

            public InlineEventParser(String script)
            {
                this.script = script;
                length = script.Length;
            }

            /// <summary>
            /// Example: "name.text" becomes "form.name.get_text()" and gets a ';'. Since useForm is
            /// set, the form declaration is also added, giving "function(sender) {var
            /// form=sender.get_form(); form.name.get_text();}".
            /// </summary>
            public String Eval()
            {
                String result = regex.Replace(script, DoMatchEval);
                if (result[result.Length - 1] != ';') result += ';';
                if (useForm) result = "var form=sender.get_form(); " + result;
                return Build(result);
            }

            private static String Build(String body)
            {
                return "function(sender) {" + body + "}";
            }

            private String DoMatchEval(Match match)
            {
                String value = match.Value;
                Int32 index = match.Index;
                Char prevChar = index > 0 ? script[index - 1] : '\x0';
                Int32 l = value.Length;
                Int32 nextIndex = index + l;
                Char nextChar = nextIndex <= length - 1 ? script[nextIndex] : '\x0';
                // Words inside single quotes stay as written. The word "form" is also kept, but it
                // marks the form variable as needed.
                if (GetIsInQuoted(index, l))
                    return value;
                if (value == "form")
                {
                    useForm = true;
                    return value;
                }
                // Words followed by '(' and words right after '$' or a quote are left alone. A
                // word after '.' becomes a getter call, so ".text" becomes ".get_text()".
                if (nextChar == '(' || prevChar == '$' || prevChar == '\'' || prevChar == '"')
                    return value;
                if (prevChar == '.')
                    return ("get_" + value + "()");
                if (GetIsControlId(value))
                {
                    useForm = true;
                    return ("form." + value);
                }
                return value;
            }

            /// <summary>
            /// Any word that starts with a letter or underscore counts as a control id, except
            /// sender, true and false. Words that start with a digit, such as 10, are left
            /// unchanged.
            /// </summary>
            private Boolean GetIsControlId(String s)
            {
                if ((s[0] >= 'a' && s[0] <= 'z') || (s[0] >= 'A' && s[0] <= 'Z') || s[0] == '_')
                {
                    if (s == "sender" || s == "true" || s == "false")
                        return false;
                    return true;
                }
                else
                    return false;
            }

            /// <summary>
            /// Treats a word as quoted when a single quote occurs anywhere before it and anywhere
            /// after it. Double quotes are not considered here.
            /// </summary>
            private Boolean GetIsInQuoted(Int32 index, Int32 length)
            {
                Boolean leftQuted = false;
                for (Int32 i = index - 1; i >= 0; i--)
                {
                    if (script[i] == '\'')
                    {
                        leftQuted = true;
                        break;
                    }
                }
                if (leftQuted)
                {
                    for (Int32 i = index + length; i < script.Length; i++)
                    {
                        if (script[i] == '\'')
                            return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// \w+ matches runs of letters, digits and underscores, so numbers also reach
            /// DoMatchEval.
            /// </summary>
            private static readonly Regex regex = new Regex(@"\w+", RegexOptions.Compiled);
        }

    }
}
