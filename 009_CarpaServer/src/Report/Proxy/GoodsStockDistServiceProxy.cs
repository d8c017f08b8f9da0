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

        public object GetUserPriceLimitData(string userID)
        {
            return base.Invoke<object>("GetUserPriceLimitData", new Carpa.Collections.HashObject(new string[] { "userID" }, new object[] { userID }));
        }
    }
}
