using Tests.ServerApplication;
using Xunit;

namespace Tests.ServerApp.Main
{
    /// <summary>
    /// The menus' AddEventLog(eventId), which answers the new EventLog row's id (the reset and
    /// year-close pages' logid), and the page-open log's AddEventLog(summary, distinction, offset)
    /// each reach their own statement; without a login's account both end at the connection.
    /// </summary>
    public class EventLogTests
    {
        private static string AddEventLog(string json)
        {
            return WebApplication.Instance.Post("/CarpaServer/CarpaServer.MainService.ajax", "AddEventLog", json, "00002")[1];
        }

        [Fact]
        public void EachFormOfAddEventLogReachesItsOwnStatement()
        {
            Assert.Contains("MainService.AddEventLog (System.String eventId)", AddEventLog("{\"eventId\":\"LIMIT_RESET\"}"));
            Assert.Contains("MainService.AddEventLog (System.String summary", AddEventLog("{\"summary\":\"x\",\"distinction\":\"3\",\"offset\":0}"));
        }
    }
}
