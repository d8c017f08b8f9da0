// Stands in for the Silverlight runtime: System.Windows.Browser's page document, its elements
// and events. No browser page hosts this client, so the bridge is off, as in HtmlPage.cs:
// reaching the page throws.
namespace System.Windows.Browser
{
    public static partial class HtmlPage
    {
        public static HtmlDocument Document
        {
            get { throw HtmlDocument.BridgeOff(); }
        }
    }

    public class HtmlObject : ScriptObject
    {
        internal HtmlObject() { }
    }

    public sealed class HtmlDocument : HtmlObject
    {
        HtmlDocument() { }

        public HtmlElement Body
        {
            get { throw BridgeOff(); }
        }

        public System.Collections.Generic.IDictionary<string, string> QueryString
        {
            get { throw BridgeOff(); }
        }

        public HtmlElement GetElementById(string id)
        {
            throw BridgeOff();
        }

        public HtmlElement CreateElement(string tagName)
        {
            throw BridgeOff();
        }

        internal static InvalidOperationException BridgeOff()
        {
            return new InvalidOperationException("没有承载本程序的网页，HTML 桥不可用");
        }
    }

    public sealed class HtmlElement : HtmlObject
    {
        HtmlElement() { }

        public HtmlElement Parent
        {
            get { throw HtmlDocument.BridgeOff(); }
        }

        public void AppendChild(HtmlElement element)
        {
            throw HtmlDocument.BridgeOff();
        }

        public void SetAttribute(string name, string value)
        {
            throw HtmlDocument.BridgeOff();
        }
    }

    /// <summary>An event of the page (beforeunload, unload, ...).</summary>
    public class HtmlEventArgs : EventArgs
    {
        internal HtmlEventArgs() { }

        public string EventType { get; internal set; }

        /// <summary>The page's own event object.</summary>
        public ScriptObject EventObject { get; internal set; }

        public int ClientY { get; internal set; }

        public bool AltKey { get; internal set; }

        public bool CtrlKey { get; internal set; }
    }

    /// <summary>The events of the page's window.</summary>
    public static class ScriptObjectMembers
    {
        extension(HtmlWindow window)
        {
            public bool AttachEvent(string eventName, EventHandler<HtmlEventArgs> handler)
            {
                throw HtmlDocument.BridgeOff();
            }

            public void DetachEvent(string eventName, EventHandler<HtmlEventArgs> handler)
            {
                throw HtmlDocument.BridgeOff();
            }
        }
    }
}
