using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Tests.Proxies
{
    /// <summary>
    /// The page services of the server part (005) as its sources declare them: each class by its
    /// full name, with the parameter names of each [WebMethod] overload. The sources are read
    /// rather than the built assembly, since most of 005 is not in the build yet.
    /// </summary>
    static class ServerSources
    {
        static readonly Regex Token = new Regex(@"\bnamespace\s+([\w.]+)\s*\{|\b(?:class|struct|interface)\s+(\w+)|[{}]");
        static readonly Regex WebMethod = new Regex(@"\[\s*(?:[^\]]*?,\s*)?(?:[\w.]*\.)?WebMethod(?:Attribute)?\b[^\]]*\]\s*(?:\[[^\]]*\]\s*)*(?:(?:public|internal|protected|private|static|virtual|override|new)\s+)*[\w.<>\[\], ?]+?\s+(\w+)\s*\(([^)]*)\)");

        public static Dictionary<string, Dictionary<string, List<string[]>>> Read(string folder)
        {
            var classes = new Dictionary<string, Dictionary<string, List<string[]>>>();
            foreach (string file in Directory.GetFiles(folder, "*.cs", SearchOption.AllDirectories))
            {
                string text = StripCommentsAndStrings(File.ReadAllText(file));
                var spans = new List<KeyValuePair<string, int[]>>();
                var stack = new List<string[]>();
                string pending = null;
                foreach (Match m in Token.Matches(text))
                {
                    if (m.Groups[1].Success) stack.Add(new[] { "ns", m.Groups[1].Value, null });
                    else if (m.Groups[2].Success) { if (pending == null) pending = m.Groups[2].Value; }
                    else if (m.Value == "{")
                    {
                        stack.Add(pending == null ? new[] { "block", null, null } : new[] { "type", pending, m.Index.ToString() });
                        pending = null;
                    }
                    else if (stack.Count > 0)
                    {
                        string[] top = stack[stack.Count - 1];
                        stack.RemoveAt(stack.Count - 1);
                        if (top[0] != "type") continue;
                        var name = new StringBuilder();
                        foreach (string[] s in stack)
                            if (s[0] != "block") name.Append(s[1]).Append('.');
                        name.Append(top[1]);
                        spans.Add(new KeyValuePair<string, int[]>(name.ToString(), new[] { int.Parse(top[2]), m.Index }));
                    }
                }
                foreach (var span in spans)
                    if (!classes.ContainsKey(span.Key)) classes[span.Key] = new Dictionary<string, List<string[]>>();
                foreach (Match m in WebMethod.Matches(text))
                {
                    string owner = null;
                    int size = int.MaxValue;
                    foreach (var span in spans)
                        if (span.Value[0] < m.Index && m.Index < span.Value[1] && span.Value[1] - span.Value[0] < size)
                        {
                            owner = span.Key;
                            size = span.Value[1] - span.Value[0];
                        }
                    if (owner == null) continue;
                    List<string[]> overloads;
                    if (!classes[owner].TryGetValue(m.Groups[1].Value, out overloads))
                        classes[owner][m.Groups[1].Value] = overloads = new List<string[]>();
                    overloads.Add(ParameterNames(m.Groups[2].Value));
                }
            }
            return classes;
        }

        static string[] ParameterNames(string list)
        {
            var names = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i <= list.Length; i++)
            {
                char c = i < list.Length ? list[i] : ',';
                if (c == '<' || c == '[') depth++;
                else if (c == '>' || c == ']') depth--;
                else if (c == ',' && depth == 0)
                {
                    string part = list.Substring(start, i - start);
                    int eq = part.IndexOf('=');
                    if (eq >= 0) part = part.Substring(0, eq);
                    Match name = Regex.Match(part, @"(\w+)\s*$");
                    if (name.Success) names.Add(name.Groups[1].Value);
                    start = i + 1;
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// Comments go, and the insides of string and char literals are blanked, so that braces
        /// in them do not count.
        /// </summary>
        static string StripCommentsAndStrings(string t)
        {
            var o = new StringBuilder(t.Length);
            for (int i = 0; i < t.Length; i++)
            {
                char c = t[i];
                if (c == '/' && i + 1 < t.Length && t[i + 1] == '/')
                {
                    while (i < t.Length && t[i] != '\n') i++;
                    o.Append('\n');
                }
                else if (c == '/' && i + 1 < t.Length && t[i + 1] == '*')
                {
                    int end = t.IndexOf("*/", i + 2);
                    i = end < 0 ? t.Length : end + 1;
                    o.Append(' ');
                }
                else if (c == '@' && i + 1 < t.Length && t[i + 1] == '"')
                {
                    i += 2;
                    while (i < t.Length && !(t[i] == '"' && (i + 1 >= t.Length || t[i + 1] != '"'))) i += t[i] == '"' ? 2 : 1;
                    o.Append("\"\"");
                }
                else if (c == '"' || c == '\'')
                {
                    i++;
                    while (i < t.Length && t[i] != c && t[i] != '\n') i += t[i] == '\\' ? 2 : 1;
                    o.Append(c).Append(c);
                }
                else o.Append(c);
            }
            return o.ToString();
        }
    }
}
