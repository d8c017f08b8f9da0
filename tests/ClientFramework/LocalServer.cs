using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Tests.ClientFramework
{
    /// <summary>
    /// A page-service host on loopback for one test: it hands each request's path and JSON body to
    /// the test, and writes back what the test answers, as the server's AjaxHandler does.
    /// </summary>
    sealed class LocalServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public LocalServer(Func<string, string, Reply> answer)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = new Uri("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add(Root.AbsoluteUri);
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    LastContentType = context.Request.ContentType;
                    LastCookie = context.Request.Headers["Cookie"];
                    Reply reply = answer(context.Request.Url.AbsolutePath, body);
                    context.Response.StatusCode = reply.Status;
                    if (reply.Status == 500) context.Response.AddHeader("jsonerror", "true");
                    if (reply.SetCookie != null) context.Response.AddHeader("Set-Cookie", reply.SetCookie);
                    byte[] bytes = Encoding.UTF8.GetBytes(reply.Json);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }

        public Uri Root { get; private set; }

        public string LastContentType { get; private set; }

        public string LastCookie { get; private set; }

        public void Dispose()
        {
            listener.Close();
        }

        public struct Reply
        {
            public int Status;
            public string Json;
            public string SetCookie;

            public static Reply Ok(string json)
            {
                return new Reply { Status = 200, Json = json };
            }

            public static Reply Error(string json)
            {
                return new Reply { Status = 500, Json = json };
            }
        }
    }
}
