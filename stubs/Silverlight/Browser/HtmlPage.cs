// Stands in for the Silverlight runtime: System.Windows.Browser, the bridge to the web page that
// hosted the plug-in. No browser page hosts this client, so the bridge is off, as it was for an
// application out of the browser: reaching the page throws.
namespace System.Windows.Browser
{
    public static partial class HtmlPage
    {
        public static HtmlWindow Window
        {
            get { throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用"); }
        }
    }

    public class ScriptObject
    {
        internal ScriptObject() { }
    }

    public sealed class HtmlWindow : ScriptObject
    {
        HtmlWindow() { }

        public object Eval(string code)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }
    }
}
