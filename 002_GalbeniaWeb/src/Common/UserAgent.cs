/*
 * Reduces a user-agent string to a short label of the form browser+version|OS|.NET version, or to
 * a Spider_ label for known crawlers. ParseBrowser picks the browser by substring tests in a fixed
 * order. It then calls the matching OS parser and, for IE only, the .NET CLR scan. The OS parsers
 * map Windows NT version strings to short names through parallel lookup arrays. Agents that match
 * neither a browser nor a crawler are returned unchanged. Test compares ParseBrowser output
 * against a file of expected labels.
 */
namespace Galbenia.Web.Common
{
    using System;
    using System.IO;
    using System.Text.RegularExpressions;

    public static class UserAgent
    {
        /// <summary>
        /// SpiderStrs and Spiders are parallel: a match at index i yields Spider_ plus Spiders[i],
        /// and the first match in array order wins.
        /// </summary>
        private static readonly string[] SpiderStrs = new string[]
        {
            "Baiduspider", "Googlebot", "Yahoo! Slurp", "msnbot", "YoudaoBot", "szstar_web_crawler"
        };
        private static readonly string[] Spiders = new string[]
        {
            "Baidu", "Google", "Yahoo", "Msn", "Youdao", "Szstar"
        };
        /// <summary>
        /// OSStrs and OSs are parallel by index, and Replace applies them in array order.
        /// </summary>
        private static readonly string[] OSStrs = new string[]
        {
            "Windows 98", "Windows NT 4.0", "Windows NT 5.0", "Windows NT 5.1", "Windows NT 5.2", "Windows NT 6.0"
        };
        private static readonly string[] OSs = new string[]
        {
            "Win98", "Win99", "Win2000", "WinXP", "Win2003", "Vista"
        };

        /// <summary>
        /// The file alternates user-agent lines with expected-label lines. Each mismatch prints the
        /// agent and the actual result, and the success message appears only if none differ. A
        /// trailing unpaired line is ignored because of the Length / 2 bound.
        /// </summary>
        public static void Test()
        {
            string str = File.ReadAllText(@"E:\trd\carpa2\Carpa.NET\src\Carpa.Web.Extensions\Common\UserAgent.txt");
            string[] items = str.Split('\n');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = items[i].Trim('\r', ' ');
            }

            int errors = 0;
            for (int i = 0; i < items.Length / 2; i++)
            {
                string agent = items[i * 2];
                string item = items[i * 2 + 1];

                string test = ParseBrowser(agent);
                if (item != test)
                {
                    Console.WriteLine(agent);
                    Console.WriteLine("  " + test);
                    errors++;
                }
            }
            if (errors == 0)
            {
                Console.WriteLine("完全匹配");
            }
        }

        public static string ParseBrowser(string userAgent)
        {
            if (string.IsNullOrEmpty(userAgent))
            {
                return null;
            }

            string browser = null;
            string v1 = null;
            string os1 = null;
            string v2 = null;
            // Order settles agents that match more than one test: any agent containing " MSIE " is
            // labelled IE, even if it also names Opera or WebKit.
            if (userAgent.IndexOf(" MSIE ") > -1)
            {
                browser = "IE";
                v1 = GetVersion(userAgent, @"MSIE\s(\d+\.\d+)");
                os1 = ParseIEOS(userAgent);
                v2 = ParseDotNet(userAgent);
            }
            else if (userAgent.IndexOf(" Firefox/") > -1)
            {
                browser = "Firefox";
                v1 = GetVersion(userAgent, @"\sFirefox\/(\d+\.\d+)");
                os1 = ParseOtherOS(userAgent);
            }
            else if (userAgent.IndexOf("Opera/") > -1)
            {
                browser = "Opera";
                v1 = GetVersion(userAgent, @"Opera\/(\d+\.\d+)");
                os1 = ParseOtherOS(userAgent);
            }
            else if (userAgent.IndexOf(" AppleWebKit/") > -1)
            {
                browser = "Safari";
                v1 = GetVersion(userAgent, @"\sAppleWebKit\/(\d+(\.\d+)?)");
                os1 = ParseOtherOS(userAgent);
            }
            else
            {
                // Not a recognised browser, so try crawler names; a null result here makes the raw
                // agent come back.
                browser = DetectSpider(userAgent);
            }
            if (browser != null)
            {
                // For example, "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; .NET CLR
                // 2.0.50727)" gives IE6.0|WinXP|.NET2.0. GetVersion never returns null, so a
                // missing version appends an empty string.
                string result = browser;
                if (v1 != null)
                {
                    result += v1;
                }
                if (os1 != null)
                {
                    result += "|" + os1;
                }
                if (v2 != null)
                {
                    result += "|" + v2;
                }
                return result;
            }
            return userAgent;
        }

        private static string DetectSpider(string userAgent)
        {
            for (int i = 0; i < SpiderStrs.Length; i++)
            {
                if (userAgent.IndexOf(SpiderStrs[i]) > -1)
                {
                    return "Spider_" + Spiders[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Applies each from/to pair in turn to the whole string; to must be at least as long as
        /// from.
        /// </summary>
        private static string Replace(string str, string[] from, string[] to)
        {
            for (int i = 0; i < from.Length; i++)
            {
                str = str.Replace(from[i], to[i]);
            }
            return str;
        }

        private static string ReplaceOS(string os)
        {
            return Replace(os, OSStrs, OSs);
        }

        /// <summary>
        /// Takes the text from the first "Win" up to the first ".NET", or up to the first ')' when
        /// there is no .NET token. It trims spaces and semicolons, maps the NT version, and keeps
        /// only the part before any remaining ';'. So "Windows NT 5.1; SV1" becomes WinXP.
        /// </summary>
        private static string ParseIEOS(string userAgent)
        {
            int begin = userAgent.IndexOf("Win");
            int end = userAgent.IndexOf(".NET");
            if (end < 0)
            {
                end = userAgent.IndexOf(')');
            }
            if (begin >= 0 && end > 0)
            {
                string os = userAgent.Substring(begin, end - begin).Trim(' ', ';');
                os = ReplaceOS(os);
                int semicolon;
                if ((semicolon = os.IndexOf(';')) > 0)
                {
                    os = os.Substring(0, semicolon);
                }
                return os;
            }
            return null;
        }

        /// <summary>
        /// Works on the first parenthesised group. If the group names Windows NT, the segment up to
        /// the next ';' (or the group's end) is mapped, so "Windows; U; Windows NT 5.1; zh-CN"
        /// gives WinXP. Otherwise the whole group text is returned, and with no parentheses the
        /// entire agent is returned.
        /// </summary>
        private static string ParseOtherOS(string userAgent)
        {
            int begin = userAgent.IndexOf("(");
            int end = userAgent.IndexOf(")");
            if (begin >= 0 && end > 0)
            {
                string browser = userAgent.Substring(begin + 1, end - begin - 1).Trim();
                begin = browser.IndexOf("Windows NT");
                if (begin >= 0)
                {
                    end = browser.IndexOf(';', begin);
                    if (end <= 0)
                    {
                        end = browser.Length;
                    }
                    browser = browser.Substring(begin, end - begin).Trim();
                    browser = ReplaceOS(browser);
                }
                return browser;
            }
            return userAgent;
        }

        /// <summary>
        /// Returns capture group 1, or an empty string when the pattern does not match.
        /// </summary>
        private static string GetVersion(string userAgent, string regex)
        {
            return Regex.Match(userAgent, regex).Groups[1].Value;
        }

        /// <summary>
        /// Scans every ".NET CLR " token, parses up to three following characters as a decimal and
        /// keeps the largest. For example, tokens "1.1" and "2.0" yield .NET2.0, and the decimal
        /// keeps its scale, so 2.0 prints as 2.0. Returns null when no token parses to a value
        /// above zero.
        /// </summary>
        private static string ParseDotNet(string userAgent)
        {
            int pos = 0;
            int begin;
            decimal best = 0.0m;
            while ((begin = userAgent.IndexOf(".NET CLR ", pos)) >= 0)
            {
                if (begin >= 0)
                {
                    int start = begin + ".NET CLR ".Length;
                    string v = userAgent.Substring(start, Math.Min(3, userAgent.Length - start));
                    decimal result;
                    if (decimal.TryParse(v, out result))
                    {
                        best = Math.Max(best, result);
                    }
                }
                // Moving past the token and its three characters guarantees progress, and Min
                // keeps pos within the string so IndexOf stays valid.
                pos = Math.Min(begin + ".NET CLR ".Length + 3, userAgent.Length);
            }
            if (best > 0)
            {
                return ".NET" + best;
            }
            return null;
        }
    }
}
