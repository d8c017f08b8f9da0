using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's OrderBillPage page.
    /// </summary>
    public class OrderBillPageServiceProxy : PageServiceProxy
    {
        public OrderBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OrderBillPageService.ajax")
        {
        }
    }
}
