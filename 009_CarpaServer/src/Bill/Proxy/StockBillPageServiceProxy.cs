using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's StockBillPage page.
    /// </summary>
    public class StockBillPageServiceProxy : PageServiceProxy
    {
        public StockBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.StockBillPageService.ajax")
        {
        }
    }
}
