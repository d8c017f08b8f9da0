using System;
using System.Linq;
using System.Threading.Tasks;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls;
using Mono.Cecil;
using Tests.ClientFramework;
using Tests.ServerApplication;
using Xunit;

namespace Tests.ServerApp.Login
{
    /// <summary>
    /// The login page service, as the client's login posts to it through the started web application.
    /// </summary>
    public class LoginServiceTests
    {
        [Fact]
        public void ALoginIsRefusedWhenTheDatabaseCannotBeReached()
        {
            string json = "{\"user\":{\"name\":\"admin\",\"password\":\"\",\"verificationCode\":\"1\",\"database\":\"d\",\"lockNum\":\"1\","
                + "\"userRank\":\"1\",\"HardDiskNo\":\"1\",\"MacAddress\":\"1\",\"LoginType\":0}}";
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer.LoginService.ajax", "UserLogin", json, null);

            Assert.Equal("200", response[0]);
            Assert.Contains("连接数据库失败", response[1]);
        }

        /// <summary>
        /// The login page (V1Login, a form without an action) loads its context as the framework
        /// loads it: through the proxy that its [WebServiceProxyType] names (read from the client's
        /// metadata: its forms hold WPF fields, which Mono cannot load), from LoginService's
        /// Initialize in the started web application (a loopback host hands each request to it).
        /// With no SQL Server here the load ends where Initialize first reads the database, the
        /// login mode, before it sets the values that the page reads.
        /// </summary>
        [Fact]
        public async Task TheLoginPagesContextIsLoadedFromLoginServiceThroughTheProxyItsAttributeNames()
        {
            using (LocalServer server = new LocalServer((path, body) =>
            {
                int slash = path.LastIndexOf('/');
                string[] response = WebApplication.Instance.Post(path.Substring(0, slash), path.Substring(slash + 1), body, null);
                return new LocalServer.Reply { Status = int.Parse(response[0]), Json = response[1] };
            }))
            {
                BrowserUtils.RootUri = server.Root;
                PageServiceProxy proxy;
                using (ModuleDefinition client = ModuleDefinition.ReadModule(typeof(CarpaClient.AppUtilsClient).Assembly.Location))
                {
                    CustomAttribute named = client.GetType("CarpaClient.Login.V1Login").CustomAttributes.Single(a => a.AttributeType.Name == "WebServiceProxyTypeAttribute");
                    proxy = (PageServiceProxy)Activator.CreateInstance(typeof(LoginServiceProxy).Assembly.GetType(((TypeReference)named.ConstructorArguments[0].Value).FullName, true));
                }
                TaskCompletionSource<Exception> done = new TaskCompletionSource<Exception>();
                proxy.FailedCallback = ex => done.TrySetResult(ex);

                proxy.GetServerContextData("F1", new HashObject(), data => done.TrySetResult(null));

                Assert.IsType<LoginServiceProxy>(proxy);
                Assert.Same(done.Task, await Task.WhenAny(done.Task, Task.Delay(30000)));
                ServiceException refused = Assert.IsType<ServiceException>(await done.Task);
                Assert.Contains("LoginHelper.GetLoginType", refused.ServerStackTrace);
                Assert.Contains("LoginService.Initialize", refused.ServerStackTrace);
            }
        }
    }
}
