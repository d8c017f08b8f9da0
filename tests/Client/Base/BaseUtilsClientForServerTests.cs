using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using Galbenia.Web.Ajax;
using Tests.ClientFramework;
using Xunit;

namespace Tests.Client.Base
{
    /// <summary>
    /// The base-info pages read their category tree from the server through BaseUtilsClientForServer.
    /// </summary>
    public class BaseUtilsClientForServerTests
    {
        [Fact]
        public void TreeDataIsAskedOfTheBaseUtilitiesServiceWithTheParentAndTable()
        {
            var serializer = JavaScriptSerializer.CreateInstance();
            string path = null;
            Galbenia.Web.Script.HashObject sent = null;
            using (LocalServer server = new LocalServer((p, body) =>
            {
                path = p;
                sent = serializer.Deserialize<Galbenia.Web.Script.HashObject>(body);
                return LocalServer.Reply.Ok("{\"typeid\":\"00001\",\"sonnum\":2}");
            }))
            {
                BrowserUtils.RootUri = server.Root;

                IHashObject tree = new BaseUtilsClientForServer().getTreeViewData("00001", "ptype", "all");

                Assert.Equal("/CarpaServer/CarpaServer.Base.BaseUtilsClientForServerService.ajax/getTreeViewData", path);
                Assert.Equal("00001", sent["parid"]);
                Assert.Equal("ptype", sent["dbname"]);
                Assert.Equal("all", sent["parentnode"]);
                Assert.Equal("00001", tree["typeid"]);
                Assert.Equal(2, tree.GetValue<int>("sonnum"));
            }
        }
    }
}
