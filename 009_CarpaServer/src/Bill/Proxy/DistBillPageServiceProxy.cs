using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's DistBillPage page.
    /// </summary>
    public class DistBillPageServiceProxy : PageServiceProxy
    {
        public DistBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.DistBillPageService.ajax")
        {
        }
    }
}
