using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsStockDist page.
    /// </summary>
    public class GoodsStockDistServiceProxy : PageServiceProxy
    {
        public GoodsStockDistServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsStockDistService.ajax")
        {
        }

        public System.Collections.IList GetUserPriceLimitData(string userID)
        {
            return base.Invoke<System.Collections.IList>("GetUserPriceLimitData", new Carpa.Collections.HashObject(new string[] { "userID" }, new object[] { userID }));
        }
    }
}
