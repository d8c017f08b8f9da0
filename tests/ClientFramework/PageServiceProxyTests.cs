using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Carpa.Collections;
using Carpa.Net;
using DalreMex;
using DalreMex.BaseInfo;
using Galbenia.Web.Ajax;
using Galbenia.Windows.Controls;
using MiniDocWeb.Documents.Proxy;
using MiniDocWeb.Tree.Proxy;
using Xunit;

namespace Tests.ClientFramework
{
    /// <summary>
    /// The client's proxies against a loopback host answering as the server's
    /// AjaxHandler does. One class, so that the server root (a static setting) is never shared.
    /// </summary>
    public class PageServiceProxyTests
    {
        static readonly JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();

        [Fact]
        public void BlockingCallPostsTheNamedParametersToTheMethodAndReturnsTheResult()
        {
            string path = null;
            Galbenia.Web.Script.HashObject sent = null;
            using (LocalServer server = new LocalServer((p, body) =>
            {
                path = p;
                sent = serializer.Deserialize<Galbenia.Web.Script.HashObject>(body);
                return LocalServer.Reply.Ok(serializer.Serialize("docs/7.xps"));
            }))
            {
                BrowserUtils.RootUri = server.Root;

                string result = new DocAndImgShowServiceProxy().PreviewFile(7, "a.doc");

                Assert.Equal("docs/7.xps", result);
                Assert.Equal("/MiniDocWeb/MiniDocWeb.Documents.DocAndImgShowService.ajax/PreviewFile", path);
                Assert.StartsWith("application/json", server.LastContentType);
                Assert.Equal(7, sent.GetValue<int>("id"));
                Assert.Equal("a.doc", sent["fileName"]);
            }
        }

        [Fact]
        public async Task AsyncCallHandsTheResultToOnSuccess()
        {
            using (LocalServer server = new LocalServer((p, body) => LocalServer.Reply.Ok("3")))
            {
                BrowserUtils.RootUri = server.Root;
                TaskCompletionSource<int> done = new TaskCompletionSource<int>();

                new DocAndImgShowServiceProxy().GetDocCount(7, count => done.SetResult(count));

                Assert.Same(done.Task, await Task.WhenAny(done.Task, Task.Delay(10000)));
                Assert.Equal(3, await done.Task);
            }
        }

        [Fact]
        public async Task HashObjectSentComesBackAsTheClientsHashObject()
        {
            DateTime when = new DateTime(2024, 3, 5, 13, 4, 0, DateTimeKind.Local);
            HashObject node = new HashObject(new[] { "name", "parentid", "price", "when", "none", "child", "tags" },
                "根", 12L, 9.75m, when, null, new HashObject("id", 3), new List<object> { "a", "b" });
            using (LocalServer server = new LocalServer((p, body) =>
                LocalServer.Reply.Ok(serializer.Serialize(serializer.Deserialize<Galbenia.Web.Script.HashObject>(body)["nodeData"]))))
            {
                BrowserUtils.RootUri = server.Root;
                TaskCompletionSource<IHashObject> done = new TaskCompletionSource<IHashObject>();

                new DocumentTreeServiceProxy().AlterChildNode(node, result => done.SetResult(result));

                Assert.Same(done.Task, await Task.WhenAny(done.Task, Task.Delay(10000)));
                IHashObject back = await done.Task;
                Assert.Equal("根", back["name"]);
                Assert.Equal(12L, back.GetValue<long>("parentid"));
                Assert.Equal(9.75m, back.GetValue<decimal>("price"));
                Assert.Equal(when, back.GetValue<DateTime>("when"));
                Assert.True(back.ContainsKey("none"));
                Assert.Null(back["none"]);
                Assert.Equal(3, back.GetValue<IHashObject>("child").GetValue<int>("id"));
                Assert.Equal(new object[] { "a", "b" }, back.GetValue<IList>("tags"));
            }
        }

        [Fact]
        public async Task ListsOfObjectsReadBackAsListsOfTheClientsHashObjects()
        {
            using (LocalServer server = new LocalServer((p, body) => LocalServer.Reply.Ok("[{\"id\":1},{\"id\":2}]")))
            {
                BrowserUtils.RootUri = server.Root;
                TaskCompletionSource<IList> done = new TaskCompletionSource<IList>();

                new DocSearchServiceProxy().GetDocList("合同", 1, list => done.SetResult(list));

                Assert.Same(done.Task, await Task.WhenAny(done.Task, Task.Delay(10000)));
                IList rows = await done.Task;
                rows.Add(new HashObject("id", 3));
                Assert.Equal(2, ((IHashObject)rows[1]).GetValue<int>("id"));
                Assert.Equal(3, rows.Count);
            }
        }

        [Fact]
        public async Task ServerLogWritesTheMessageToTheServersAdminLog()
        {
            TaskCompletionSource<string> logged = new TaskCompletionSource<string>();
            using (LocalServer server = new LocalServer((p, body) =>
            {
                logged.TrySetResult(p + " " + serializer.Deserialize<Galbenia.Web.Script.HashObject>(body)["message"]);
                return LocalServer.Reply.Ok("null");
            }))
            {
                BrowserUtils.RootUri = server.Root;

                Galbenia.Windows.Common.UIUtils.ServerLog("导入控件出错");

                Assert.Same(logged.Task, await Task.WhenAny(logged.Task, Task.Delay(10000)));
                Assert.Equal("/Galbenia.Web/Galbenia.Web.Admin.AdminService.ajax/Log 导入控件出错", await logged.Task);
            }
        }

        [Fact]
        public void LaterCallsCarryTheSessionCookieTheServerSet()
        {
            using (LocalServer server = new LocalServer((p, body) =>
                new LocalServer.Reply { Status = 200, Json = "\"x.xps\"", SetCookie = "ASP.NET_SessionId=s42; path=/" }))
            {
                BrowserUtils.RootUri = server.Root;
                DocShowServiceProxy proxy = new DocShowServiceProxy();

                proxy.GetXpsFileName1(7);
                proxy.GetXpsFileName1(8);

                Assert.Equal("ASP.NET_SessionId=s42", server.LastCookie);
            }
        }

        [Fact]
        public void ServerErrorBecomesAServiceExceptionWithTheServersMessage()
        {
            string error = serializer.Serialize(new _ScriptWebServiceError("会话已失效，请重新登录！", "at X", "System.Exception"));
            using (LocalServer server = new LocalServer((p, body) => LocalServer.Reply.Error(error)))
            {
                BrowserUtils.RootUri = server.Root;

                ServiceException ex = Assert.Throws<ServiceException>(() => new DocShowServiceProxy().GetXpsFileName1(7));

                Assert.Equal("会话已失效，请重新登录！", ex.Message);
                Assert.Equal("System.Exception", ex.ExceptionType);
            }
        }

        [Fact]
        public async Task AsyncFailureWithoutOnFailureGoesToTheProxysFailedCallback()
        {
            string error = serializer.Serialize(new _ScriptWebServiceError("服务不可用", "at X", "System.Exception"));
            using (LocalServer server = new LocalServer((p, body) => LocalServer.Reply.Error(error)))
            {
                BrowserUtils.RootUri = server.Root;
                TaskCompletionSource<Exception> failed = new TaskCompletionSource<Exception>();
                DocAndImgShowServiceProxy proxy = new DocAndImgShowServiceProxy();
                proxy.FailedCallback = ex => failed.SetResult(ex);

                proxy.GetDocCount(7, count => failed.SetResult(null));

                Assert.Same(failed.Task, await Task.WhenAny(failed.Task, Task.Delay(10000)));
                Assert.Equal("服务不可用", Assert.IsType<ServiceException>(await failed.Task).Message);
            }
        }

        [Fact]
        public void AddressesResolveAgainstTheServerRoot()
        {
            BrowserUtils.RootUri = new Uri("http://127.0.0.1:8080/erp/");

            Assert.Equal("http://127.0.0.1:8080/erp/_FW/UI/XapDownload.gspx?Kind=Config&v=3", BrowserUtils.ConvertUrl("_FW/UI/XapDownload.gspx?Kind=Config&v=3"));
            Assert.Equal("http://127.0.0.1:8080/erp/A/B.ajax/M", BrowserUtils.ConvertUrl("/A/B.ajax/M"));
            Assert.Equal("http://127.0.0.1:9/x", BrowserUtils.ConvertUrl("http://127.0.0.1:9/x"));

            BrowserUtils.RootUri = null;
            Assert.Throws<InvalidOperationException>(() => BrowserUtils.ConvertUrl("A/B.ajax/M"));
        }

        [Fact]
        public void SkuRefreshReadsTheServersShrunkTablesAndNamesBySetting()
        {
            string sku1 = "<NewDataSet><t><0>3</0><1>R</1><2>红</2></t><t><0>4</0><1>B</1><2>蓝</2></t></NewDataSet>";
            string skuType = "<NewDataSet><t><0>1</0><1>true</1></t></NewDataSet>";
            Galbenia.Web.Script.HashObject asked = null;
            using (LocalServer server = new LocalServer((p, body) =>
            {
                asked = serializer.Deserialize<Galbenia.Web.Script.HashObject>(body).GetValue<Galbenia.Web.Script.HashObject>("Params");
                return LocalServer.Reply.Ok(serializer.Serialize(new HashObject(
                    "SKUType", new HashObject(new[] { "buildtime", "columns", "data" }, null, "typeid,showcode", skuType),
                    "SKU1", new HashObject(new[] { "buildtime", "columns", "data" }, null, "skuid,skcode,skuname", sku1),
                    "SKU2", null)));
            }))
            {
                BrowserUtils.RootUri = server.Root;

                BaseInfoCache.RefreshBaseInfoCache(new List<string> { "SKUType", "SKU1", "SKU2" });

                Assert.Equal(new[] { "SKUType", "SKU1", "SKU2" }, asked.Keys);
                Assert.True(AppUtils.SkuType.SKU1ShowCode);
                Assert.False(AppUtils.SkuType.SKU2ShowCode);
                Assert.Equal("R", AppUtils.SKU.GetSKU1("3").GetValue<string>("sku1name"));
                Assert.Equal("蓝", AppUtils.SKU.GetSKU1Name("4"));
            }
        }
    }
}
