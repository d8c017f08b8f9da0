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

        /// <summary>The browser that hosts the page.</summary>
        public static BrowserInformation BrowserInformation
        {
            get { throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用"); }
        }

        public static HtmlWindow PopupWindow(Uri navigateToUri, string target, HtmlPopupWindowOptions options)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }
    }

    /// <summary>What the browser tells of itself (navigator's name, version, user agent).</summary>
    public sealed class BrowserInformation
    {
        BrowserInformation() { }

        public string Name { get; private set; }

        public string ProductName { get; private set; }

        public string ProductVersion { get; private set; }

        public Version BrowserVersion { get; private set; }

        public string UserAgent { get; private set; }
    }

    /// <summary>The look of a window that PopupWindow opens.</summary>
    public sealed class HtmlPopupWindowOptions
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }

    public class ScriptObject
    {
        internal ScriptObject() { }

        public object GetProperty(string name)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }

        public void SetProperty(string name, object value)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }

        public object Invoke(string name, params object[] args)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }

        public object InvokeSelf(params object[] args)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }
    }

    public sealed class HtmlWindow : ScriptObject
    {
        HtmlWindow() { }

        public object Eval(string code)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }

        public void Navigate(Uri navigateToUri)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }

        public ScriptObject Navigate(Uri navigateToUri, string target)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }

        public ScriptObject Navigate(Uri navigateToUri, string target, string targetFeatures)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }

        /// <summary>A new script object of the page's type typeName (ActiveXObject, ...).</summary>
        public ScriptObject CreateInstance(string typeName, params object[] args)
        {
            throw new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }
    }
}
