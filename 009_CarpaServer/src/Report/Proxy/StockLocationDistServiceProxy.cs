using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's StockLocationDist page.
    /// </summary>
    public class StockLocationDistServiceProxy : PageServiceProxy
    {
        public StockLocationDistServiceProxy()
            : base("CarpaServer/CarpaServer.Report.StockLocationDistService.ajax")
        {
        }

        public System.Collections.IList GetUserPriceLimitData(string userID)
        {
            return base.Invoke<System.Collections.IList>("GetUserPriceLimitData", new Carpa.Collections.HashObject(new string[] { "userID" }, new object[] { userID }));
        }
    }
}
