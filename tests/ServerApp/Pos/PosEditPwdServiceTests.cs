using Tests.ServerApplication;
using Xunit;

namespace Tests.ServerApp.Pos
{
    /// <summary>
    /// The till password page's service (Pos/PosEditPwd), as its proxy posts to it.
    /// </summary>
    public class PosEditPwdServiceTests
    {
        /// <summary>
        /// A non-administrator's change reads the till's stored password before it writes the new
        /// one: here the call ends at that read, on a database server that is not there, not at the
        /// UPDATE.
        /// </summary>
        [Fact]
        public void ANonAdministratorsChangeChecksTheOldPasswordBeforeItWrites()
        {
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer.Pos.PosEditPwdService.ajax", "UpdatePwd",
                "{\"newPwd\":\"654321\",\"posID\":\"1\",\"oldPwd\":\"123456\"}", "00002",
                "Data Source=127.0.0.1,1;Initial Catalog=none;User ID=none;Password=none;Connect Timeout=1");

            Assert.Equal("500", response[0]);
            Assert.Contains("PosEditPwdService.Select", response[1]);
            Assert.DoesNotContain("ExecuteNonQuerySQL", response[1]);
        }
    }
}
