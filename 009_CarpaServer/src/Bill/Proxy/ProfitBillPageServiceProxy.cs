using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's ProfitBillPage page.
    /// </summary>
    public class ProfitBillPageServiceProxy : PageServiceProxy
    {
        public ProfitBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ProfitBillPageService.ajax")
        {
        }
    }
}
