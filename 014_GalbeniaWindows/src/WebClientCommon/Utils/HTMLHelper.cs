using System.Windows.Browser;

namespace WebClientCommon.Utils
{
    /// <summary>
    /// Runs script in the page that hosts the client.
    /// </summary>
    public static class HTMLHelper
    {
        /// <summary>
        /// The value of the script expression in the host page ("screen.width" gives the screen's
        /// width).
        /// </summary>
        public static object RunScript(string script)
        {
            return HtmlPage.Window.Eval(script);
        }
    }
}
