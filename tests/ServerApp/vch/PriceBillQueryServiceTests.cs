using Tests.ServerApplication;
using Xunit;

namespace Tests.ServerApp.Vch
{
    /// <summary>
    /// The quotation and inquiry query page's service (Vch/PriceBillQuery), as its proxy posts to it.
    /// </summary>
    public class PriceBillQueryServiceTests
    {
        /// <summary>
        /// The delete (PriceBillQueryAction.DoDeletedOrder) reads the bill's type, whose delete right
        /// it checks, before it deletes: here the call ends at that read, on a database server that is
        /// not there, not at the DELETE.
        /// </summary>
        [Fact]
        public void TheDeleteReadsTheBillsTypeBeforeItDeletes()
        {
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer.Vch.PriceBillQueryService.ajax", "DeleteOrderBill",
                "{\"billnumberid\":1}", "00002",
                "Data Source=127.0.0.1,1;Initial Catalog=none;User ID=none;Password=none;Connect Timeout=1");

            Assert.Equal("500", response[0]);
            Assert.Contains("PriceBillQueryService.DeleteOrderBill", response[1]);
            Assert.DoesNotContain("ExecuteNonQuerySQL", response[1]);
        }
    }
}
