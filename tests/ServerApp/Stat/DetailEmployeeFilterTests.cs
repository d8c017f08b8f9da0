using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.ServerApp.Stat
{
    /// <summary>
    /// The purchase-return detail (BuyBackDetailBaseService) takes the employee filter's code and
    /// name as the list's query and builds the conditions that its procedure splices from them.
    /// </summary>
    public class DetailEmployeeFilterTests
    {
        [Fact]
        public void TheEmployeeFilterBecomesConditionsOnItsCodeAndName()
        {
            HttpContext.Current = new FakeRequest("/Stat/BuyBackDetailBase.gaml", "", "GET", null, "")
                .CreateContext(new Dictionary<string, object> { { "connectionString", "Data Source=none" } });
            try
            {
                BuyBackDetailBase source = new BuyBackDetailBase(new HashObject());
                IHashObject query = new HashObject();
                query["checkCode"] = "ZY_01";
                query["checkName"] = "王";

                source.SetQueryParams(query);

                IHashObject sent = (IHashObject)source.GetQueryParams();
                Assert.Equal(" AND c.UserCode LIKE '%ZY[_]01%'", sent["checkCode"]);
                Assert.Equal(" AND c.FullName LIKE '%王%'", sent["checkName"]);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
