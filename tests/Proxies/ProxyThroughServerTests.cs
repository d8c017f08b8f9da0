using CarpaServer.Start.Proxy;
using Galbenia.Windows.Controls;
using Tests.ClientFramework;
using Tests.ServerApplication;
using Xunit;

namespace Tests.Proxies
{
    public class ProxyThroughServerTests
    {
        /// <summary>
        /// A proxy of 009 calls over HTTP a loopback host that hands each request to the started
        /// web application's .ajax handler, with the session of a logged-in user.
        /// </summary>
        [Fact]
        public void AProxysCallReachesItsPageServiceAndReturnsWhatTheServiceComputes()
        {
            using (LocalServer server = new LocalServer((path, body) =>
            {
                int slash = path.LastIndexOf('/');
                string[] response = WebApplication.Instance.Post(path.Substring(0, slash), path.Substring(slash + 1), body, "00002");
                return new LocalServer.Reply { Status = int.Parse(response[0]), Json = response[1] };
            }))
            {
                BrowserUtils.RootUri = server.Root;
                V3StartServiceProxy proxy = new V3StartServiceProxy();

                Assert.True(proxy.HasAuthority(" Guide "));
                Assert.False(proxy.HasAuthority("LIMIT_NO_SUCH_RIGHT"));
            }
        }
    }
}
