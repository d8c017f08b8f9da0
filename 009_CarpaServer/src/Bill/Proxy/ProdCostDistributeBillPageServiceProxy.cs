using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's ProdCostDistributeBillPage page.
    /// </summary>
    public class ProdCostDistributeBillPageServiceProxy : PageServiceProxy
    {
        public ProdCostDistributeBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ProdCostDistributeBillPageService.ajax")
        {
        }
    }
}
