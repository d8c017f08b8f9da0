using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script.Proxy;
using Galbenia.Windows.Controls;
using Tests.ServerFramework;
using Xunit;

namespace Tests.ClientFramework.Form
{
    public class FormContextTestService : PageService
    {
        public override void Initialize()
        {
            Context["greeting"] = "你好，" + PageParams.GetValue<string>("name");
        }
    }

    sealed class FormContextTestServiceProxy : PageServiceProxy
    {
        public FormContextTestServiceProxy()
            : base("Tests/Tests.ClientFramework.Form.FormContextTestService.ajax")
        {
        }
    }

    /// <summary>
    /// What a form loads from the server, through the client framework's proxies and the server
    /// framework's AjaxHandler in this process (a loopback host hands each request to it).
    /// </summary>
    public class FormLoadingTests
    {
        static LocalServer.Reply ServeInProcess(string path, string body)
        {
            int end = path.IndexOf(".ajax", StringComparison.Ordinal) + ".ajax".Length;
            FakeRequest request = new FakeRequest(path.Substring(0, end), path.Substring(end), "POST", "application/json; charset=utf-8", body);
            HttpContext context = request.CreateContext(new Dictionary<string, object> { { "userID", "00001" } });
            HttpContext.Current = context;
            try
            {
                new AjaxHandlerFactory().GetHandler(context, "POST", path, null).ProcessRequest(context);
                context.Response.Flush();
            }
            finally
            {
                HttpContext.Current = null;
            }
            return request.Status == 500 ? LocalServer.Reply.Error(request.ResponseText) : LocalServer.Reply.Ok(request.ResponseText);
        }

        [Fact]
        public async Task AFormsServerContextComesFromItsPageServiceWithThePageParameters()
        {
            using (LocalServer server = new LocalServer(ServeInProcess))
            {
                BrowserUtils.RootUri = server.Root;
                TaskCompletionSource<IHashObject> done = new TaskCompletionSource<IHashObject>();
                IHashObject clientInfo = new HashObject("__Params", new HashObject("name", "张三"));

                new FormContextTestServiceProxy().GetServerContextData("F1", clientInfo, data => done.SetResult(data));

                Assert.Same(done.Task, await Task.WhenAny(done.Task, Task.Delay(10000)));
                Assert.Equal("你好，张三", (await done.Task)["greeting"]);
            }
        }

        [Fact]
        public void AViewIsAskedOfTheServersResourceServiceWhichTakesOnlyViews()
        {
            using (LocalServer server = new LocalServer(ServeInProcess))
            {
                BrowserUtils.RootUri = server.Root;

                ServiceException refused = Assert.Throws<ServiceException>(() => new SilverlightServiceProxy().GetResourceText("CarpaClient", "Base/Notes.txt"));

                Assert.Equal("不支持的地址：Base/Notes.txt", refused.Message);
            }
        }
    }
}
