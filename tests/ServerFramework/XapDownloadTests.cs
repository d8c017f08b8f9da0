using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Hosting;
using Galbenia.Web.Script;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests.ServerFramework
{
    public class XapDownloadTests
    {
        /// <summary>
        /// A GET of a page of the application at "/" with its query, keeping the bytes it answers.
        /// </summary>
        private sealed class PageRequest : SimpleWorkerRequest
        {
            internal readonly MemoryStream Body = new MemoryStream();
            private readonly string page;

            internal PageRequest(string page, string query) : base(page, query, TextWriter.Null) { this.page = page; }

            public override string GetFilePath() { return "/" + page; }
            public override string GetPathInfo() { return String.Empty; }
            public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }
        }

        /// <summary>
        /// The web application in a domain of its own, as a server that has just started: the
        /// framework sets itself up at the first request (other tests use it outside a request).
        /// </summary>
        public sealed class Server : MarshalByRefObject
        {
            public byte[] Get(string page, string query)
            {
                RuntimeHelpers.RunClassConstructor(typeof(FakeRequest).TypeHandle);
                PageRequest request = new PageRequest(page, query);
                HttpContext context = new HttpContext(request);
                HttpContext.Current = context;
                ((IHttpHandler)new ScriptHandler()).ProcessRequest(context);
                context.Response.Flush();
                return request.Body.ToArray();
            }
        }

        [Fact]
        public void TheClientsFirstDownloadIsAZipOfItsConfigurationAndPlugInFiles()
        {
            // The web application's folders: bin/, and ClientBin/ with the client's configuration files.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            Directory.CreateDirectory(Path.Combine(root, "ClientBin", "CarpaClient"));
            File.WriteAllText(Path.Combine(root, "ClientBin", "Client.config"), "<Client DesktopAction=\"Main\" />");
            File.WriteAllText(Path.Combine(root, "ClientBin", "CarpaClient", "CarpaClient.plugin"), "<Plugin Assembly=\"CarpaClient\" />");

            AppDomain domain = AppDomain.CreateDomain("web", null, AppDomain.CurrentDomain.SetupInformation);
            byte[] answer;
            try
            {
                Server server = (Server)domain.CreateInstanceAndUnwrap(typeof(Server).Assembly.FullName, typeof(Server).FullName);
                answer = server.Get("_FW/UI/XapDownload.gspx", "Kind=Config");
            }
            finally
            {
                AppDomain.Unload(domain);
            }

            using (ZipFile zip = new ZipFile(new MemoryStream(answer)))
            {
                Assert.NotNull(zip.GetEntry("Client.config"));
                Assert.NotNull(zip.GetEntry("CarpaClient/CarpaClient.plugin"));
            }
        }
    }
}
