using System.Collections.Generic;
using System.Web;
using CarpaServer.PriceInfo;
using Galbenia.Web.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.ServerApp.PriceInfo
{
    /// <summary>
    /// The price list's data source (PmPriceInfoDataSource) builds the price condition that its
    /// procedure takes (othercon) from the price column and range that the price filter sends.
    /// </summary>
    public class PmPriceInfoDataSourceTests
    {
        const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=none;User ID=none;Password=none;Connect Timeout=1";

        static string OtherCon(IHashObject query)
        {
            HttpContext.Current = new FakeRequest("/PriceInfo/PmPriceInfo.gaml", "", "GET", null, "")
                .CreateContext(new Dictionary<string, object> { { "connectionString", NoServer } });
            try
            {
                PmPriceInfoDataSource dataSource = new PmPriceInfoDataSource(new HashObject());
                dataSource.SetQueryParams(query);
                return dataSource.QueryParams.GetValue<string>("othercon");
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        [Fact]
        public void ThePriceConditionIsBuiltFromTheColumnAndRangeNotTakenFromTheClientsText()
        {
            IHashObject range = new HashObject();
            range["pricetype"] = "retailprice";
            range["minprice"] = "10.5";
            range["maxprice"] = 20m;
            Assert.Equal("(ISNULL(retailprice,0)>=10.5 AND ISNULL(retailprice,0)<=20)", OtherCon(range));

            IHashObject noPrice = new HashObject();
            noPrice["pricetype"] = "0";
            noPrice["othercon"] = "(ISNULL(retailprice,0)>=1 AND ISNULL(retailprice,0)<=2)";
            Assert.Equal("", OtherCon(noPrice));
        }
    }
}
