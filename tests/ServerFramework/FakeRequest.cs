using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;

namespace Tests.ServerFramework
{
    /// <summary>
    /// One request to the application at "/" without a web server: the path, headers and body
    /// go in, the status, headers and body that the handler writes come out.
    /// </summary>
    internal sealed class FakeRequest : HttpWorkerRequest
    {
        private readonly string filePath;
        private readonly string pathInfo;
        private readonly string verb;
        private readonly byte[] body;
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly MemoryStream output = new MemoryStream();

        /// <summary>
        /// Marks this domain as the web application at "/" in the test's folder, as ASP.NET
        /// hosting would, so that paths and configuration resolve.
        /// </summary>
        static FakeRequest()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            if (domain.GetData(".appVPath") == null)
            {
                domain.SetData(".appPath", domain.BaseDirectory);
                domain.SetData(".appVPath", "/");
                domain.SetData(".appId", "tests");
                domain.SetData(".hostingVirtualPath", "/");
                domain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
            }
        }

        internal FakeRequest(string filePath, string pathInfo, string verb, string contentType, string bodyText)
        {
            this.filePath = filePath;
            this.pathInfo = pathInfo;
            this.verb = verb;
            this.body = Encoding.UTF8.GetBytes(bodyText ?? String.Empty);
            if (contentType != null) headers["Content-Type"] = contentType;
            headers["Content-Length"] = body.Length.ToString();
            headers["User-Agent"] = "Tests";
        }

        /// <summary>
        /// POSTs json (or a body of another content type) to "&lt;servicePath&gt;/&lt;method&gt;"
        /// through the .ajax handler factory, as the client proxy does; session is the session's
        /// items (null for no session).
        /// </summary>
        internal static FakeRequest PostAjax(string servicePath, string method, string json, SessionStateItemCollection session,
            string contentType = "application/json; charset=utf-8")
        {
            FakeRequest request = new FakeRequest(servicePath, "/" + method, "POST", contentType, json);
            HttpContext context = request.CreateContext(session);
            HttpContext.Current = context;
            try
            {
                IHttpHandler handler = new Galbenia.Web.Ajax.AjaxHandlerFactory().GetHandler(context, "POST", servicePath + "/" + method, null);
                handler.ProcessRequest(context);
                context.Response.Flush();
            }
            finally
            {
                HttpContext.Current = null;
            }
            return request;
        }

        internal int Status { get; private set; }
        internal Dictionary<string, string> ResponseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal string ResponseText
        {
            get { return Encoding.UTF8.GetString(output.ToArray()); }
        }

        /// <summary>
        /// A context for this request, with an in-memory session holding the given values.
        /// </summary>
        internal HttpContext CreateContext(IDictionary<string, object> sessionValues)
        {
            SessionStateItemCollection items = null;
            if (sessionValues != null)
            {
                items = new SessionStateItemCollection();
                foreach (KeyValuePair<string, object> pair in sessionValues) items[pair.Key] = pair.Value;
            }
            return CreateContext(items);
        }

        /// <summary>
        /// A context whose session holds items (kept across requests when the caller keeps them).
        /// </summary>
        internal HttpContext CreateContext(SessionStateItemCollection items)
        {
            HttpContext context = new HttpContext(this);
            if (items != null)
            {
                HttpSessionStateContainer session = new HttpSessionStateContainer("test-session", items,
                    new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
                SessionStateUtility.AddHttpSessionStateToContext(context, session);
            }
            return context;
        }

        public override string GetUriPath() { return filePath + pathInfo; }
        public override string GetFilePath() { return filePath; }
        public override string GetPathInfo() { return pathInfo; }
        /// <summary>The query of the address, without "?" (none by default).</summary>
        internal string Query = String.Empty;

        public override string GetQueryString() { return Query; }
        public override string GetRawUrl() { return filePath + pathInfo; }
        public override string GetHttpVerbName() { return verb; }
        public override string GetHttpVersion() { return "HTTP/1.0"; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override int GetRemotePort() { return 40000; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return 80; }
        public override string GetAppPath() { return "/"; }
        public override string GetAppPathTranslated() { return AppDomain.CurrentDomain.BaseDirectory; }
        public override string GetFilePathTranslated() { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filePath.TrimStart('/')); }
        public override string MapPath(string virtualPath)
        {
            string relative = (virtualPath ?? "/").TrimStart('~').TrimStart('/');
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative.Replace('/', Path.DirectorySeparatorChar));
        }

        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override string GetKnownRequestHeader(int index)
        {
            string value;
            return headers.TryGetValue(GetKnownRequestHeaderName(index), out value) ? value : null;
        }

        public override string GetUnknownRequestHeader(string name)
        {
            string value;
            return headers.TryGetValue(name, out value) ? value : null;
        }

        internal void SetHeader(string name, string value)
        {
            headers[name] = value;
        }

        public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { ResponseHeaders[GetKnownResponseHeaderName(index)] = value; }
        public override void SendUnknownResponseHeader(string name, string value) { ResponseHeaders[name] = value; }
        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { }
    }
}
