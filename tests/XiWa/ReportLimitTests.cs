using System.Web.SessionState;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Tests.ServerFramework;
using Xunit;

namespace Tests.XiWa
{
    /// <summary>
    /// How often a report was run: one count shared by all users, and each user's own count.
    /// </summary>
    public class ReportLimitTests
    {
        private static string Call(string method, string json, string userId)
        {
            SessionStateItemCollection session = new SessionStateItemCollection();
            session["userID"] = userId;
            return FakeRequest.PostAjax("/Galbenia.Web/Galbenia.XiWa.Script.XWDataService.ajax", method, json, session).ResponseText;
        }

        [Fact]
        public void TheSharedCountReachesOtherUsersAndTheOwnCountDoesNot()
        {
            Page.RegisterLoginPage("~/Login.gaml", "userID");
            Call("SaveReportRecord", "{\"billNo\":\"xw-report\",\"count\":3}", "xw-user-a");
            Call("SaveReportRecordByUserId", "{\"billNo\":\"xw-report\",\"count\":2}", "xw-user-a");
            UIConfigJsonFileStoreBase.ClearCache();

            Assert.Equal("3", Call("GetReportRecordCount", "{\"billNo\":\"xw-report\"}", "xw-user-b"));
            Assert.Equal("0", Call("GetReportRecordCountByUserId", "{\"billNo\":\"xw-report\"}", "xw-user-b"));
            Assert.Equal("2", Call("GetReportRecordCountByUserId", "{\"billNo\":\"xw-report\"}", "xw-user-a"));
        }
    }
}
