using CarpaClient;
using CarpaClient.Common;
using Galbenia.Web.Ajax;
using Galbenia.Windows.Controls;
using Tests.ClientFramework;
using Xunit;

namespace Tests.Client.Common
{
    /// <summary>
    /// The pages write their operation log (module, action, remark, bill) through BusinessComm to
    /// the server's BusinessCommService, and ask it whether a warehouse keeps goods by location.
    /// </summary>
    public class BusinessCommTests
    {
        [Fact]
        public void ExitWritesTheOperationLogEntryBeforeGoingOn()
        {
            var serializer = JavaScriptSerializer.CreateInstance();
            string path = null;
            Galbenia.Web.Script.HashObject sent = null;
            using (LocalServer server = new LocalServer((p, body) =>
            {
                path = p;
                sent = serializer.Deserialize<Galbenia.Web.Script.HashObject>(body);
                return LocalServer.Reply.Ok("null");
            }))
            {
                BrowserUtils.RootUri = server.Root;

                BusinessComm.SynWriteLog("登录系统", "退出");

                Assert.Equal("/CarpaServer/CarpaServer.Other.BusinessCommService.ajax/WriteLog", path);
                Assert.Equal("登录系统", sent["funName"]);
                Assert.Equal("退出", sent["actName"]);
                Assert.Equal("", sent["comment"]);
                Assert.Equal(0, System.Convert.ToInt32(sent["vchcode"]));
            }
        }

        [Fact]
        public void AWarehouseUsesLocationsWhenTheServerAnswersOne()
        {
            string ktype = null;
            var serializer = JavaScriptSerializer.CreateInstance();
            using (LocalServer server = new LocalServer((p, body) =>
            {
                ktype = (string)serializer.Deserialize<Galbenia.Web.Script.HashObject>(body)["ktypeID"];
                return LocalServer.Reply.Ok(ktype == "00003" ? "1" : "0");
            }))
            {
                BrowserUtils.RootUri = server.Root;

                Assert.True(AppUtilsClient.KTypeUseSL("00003"));
                Assert.Equal("00003", ktype);
                Assert.False(AppUtilsClient.KTypeUseSL("00004"));
            }
        }
    }
}
