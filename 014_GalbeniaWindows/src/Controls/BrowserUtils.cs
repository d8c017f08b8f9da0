using System;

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
    }
}
