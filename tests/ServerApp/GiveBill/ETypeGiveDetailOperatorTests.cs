using System.Collections.Generic;
using System.Web;
using CarpaServer.GiveBill;
using Galbenia.Web.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.ServerApp.GiveBill
{
    /// <summary>
    /// The gift detail by employee (ETypeGiveDetailDataSource) is queried with the login operator's
    /// rights, not with an operator that the page's parameters name.
    /// </summary>
    public class ETypeGiveDetailOperatorTests
    {
        [Fact]
        public void TheQueryRunsAsTheLoginOperator()
        {
            HttpContext.Current = new FakeRequest("/GiveBill/ETypeGiveDetail.gaml", "", "GET", null, "")
                .CreateContext(new Dictionary<string, object> { { "connectionString", "Data Source=none" }, { "userID", "00002" } });
            try
            {
                IHashObject pageParams = new HashObject();
                pageParams["etypeid"] = "0000100001";
                pageParams["OperatorId"] = "00009";

                new ETypeGiveDetailDataSource(pageParams);

                Assert.Equal("00002", pageParams["OperatorId"]);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
