using System.Linq;
using System.Windows.Browser;
using Galbenia.Web.Ajax;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Calls a method of an object of the hosting page (the print and POS controls the page
    /// embeds), its arguments written as JSON.
    /// </summary>
    internal static class PageObject
    {
        public static object Call(string elementId, string method, params object[] args)
        {
            JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();
            string script = string.Format("document.getElementById({0}).{1}({2})", serializer.Serialize(elementId), method,
                string.Join(", ", args.Select(a => serializer.Serialize(a))));
            return HtmlPage.Window.Eval(script);
        }
    }
}
