using System;
using System.Windows;
using System.Windows.Browser;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Addresses on the server that the client came from.
    /// </summary>
    public static class BrowserUtils
    {
        /// <summary>
        /// The server application's root address ("http://host/app/"); the start sets it from the
        /// host's parameters.
        /// </summary>
        public static Uri RootUri { get; set; }

        /// <summary>
        /// An address relative to the application's root becomes absolute; an absolute one stays.
        /// </summary>
        public static string ConvertUrl(string url)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.Scheme != Uri.UriSchemeFile) return url;
            if (RootUri == null) throw new InvalidOperationException("服务器地址未设置");
            return new Uri(RootUri, url.TrimStart('/')).AbsoluteUri;
        }

        /// <summary>
        /// The absolute address of a file of the server application written "~/Folder/File"
        /// (or relative to the root).
        /// </summary>
        public static string GetResourceUrl(string url)
        {
            if (url.StartsWith("~/")) url = url.Substring(2);
            return ConvertUrl(url);
        }

        /// <summary>
        /// An ActiveX control of the hosting page, by its class id: an object element added to the
        /// page's body, whose script members are the control's.
        /// </summary>
        public static HtmlElement CreateOcx(string clsid)
        {
            HtmlElement ocx = HtmlPage.Document.CreateElement("object");
            ocx.SetAttribute("classid", "clsid:" + clsid);
            ocx.SetAttribute("width", "0");
            ocx.SetAttribute("height", "0");
            HtmlPage.Document.Body.AppendChild(ocx);
            return ocx;
        }

        /// <summary>
        /// True when the client runs in the product's own browser (which tells its version).
        /// </summary>
        public static bool IsRunningInCarpaBrowser
        {
            get { return CarpaBrowser.IsRunning; }
        }

        /// <summary>
        /// True while a debugger is attached to the client.
        /// </summary>
        public static bool IsDebugging
        {
            get { return System.Diagnostics.Debugger.IsAttached; }
        }

        /// <summary>
        /// Opens url ("~/...", relative to the application's root, or absolute) in a new browser window.
        /// </summary>
        public static void Navigate(string url)
        {
            Navigate(url, "_blank", "");
        }

        /// <summary>
        /// Opens url in the browser window named target ("_self", "_parent", "_blank"; empty: a new
        /// window) with the window features given ("height=..,width=..,...").
        /// </summary>
        public static void Navigate(string url, string target, string features)
        {
            HtmlPage.Window.Navigate(new Uri(GetResourceUrl(url)), target ?? "", features ?? "");
        }

        /// <summary>
        /// Moves the page that hosts the client to url (the main frame after the login, ...).
        /// </summary>
        public static void SetWindowLocation(string url)
        {
            HtmlPage.Window.Navigate(new Uri(GetResourceUrl(url)));
        }

        /// <summary>
        /// The screen's room for windows (screen.availWidth, screen.availHeight).
        /// </summary>
        public static Size GetScreenAvailSize()
        {
            ScriptObject screen = (ScriptObject)HtmlPage.Window.GetProperty("screen");
            return new Size(Convert.ToDouble(screen.GetProperty("availWidth")), Convert.ToDouble(screen.GetProperty("availHeight")));
        }
    }
}
