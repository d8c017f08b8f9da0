using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's goods bill pages (GoodsPage, GoodsBill and the bill checks).
    /// </summary>
    public class BillWebServiceProxy : PageServiceProxy
    {
        public BillWebServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.BillWebService.ajax")
        {
        }
    }
}
