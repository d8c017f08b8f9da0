using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.ServerApp.Stat
{
    /// <summary>
    /// The sales gather detail (SaleTypeGatherDetailBaseService) hands the list's comment and
    /// summary (zy) filters to the procedure's chvComment and chvZY.
    /// </summary>
    public class GatherDetailFilterTests
    {
        [Fact]
        public void CommentAndSummaryReachTheirOwnParameters()
        {
            HttpContext.Current = new FakeRequest("/Stat/SaleTypeGatherDetailBase.gaml", "", "GET", null, "")
                .CreateContext(new Dictionary<string, object> { { "connectionString", "Data Source=none" } });
            try
            {
                IHashObject pageParams = new HashObject();
                pageParams["comment"] = "附加说明";
                pageParams["zy"] = "摘要";

                new CarpaServer.Stat.QueryPTypeStatGatherDetailPagerSource(pageParams);

                Assert.Equal("附加说明", pageParams["chvComment"]);
                Assert.Equal("摘要", pageParams["chvZY"]);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
