using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's ProdDrawBillPage page.
    /// </summary>
    public class ProdDrawBillPageServiceProxy : PageServiceProxy
    {
        public ProdDrawBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ProdDrawBillPageService.ajax")
        {
        }
    }
}
