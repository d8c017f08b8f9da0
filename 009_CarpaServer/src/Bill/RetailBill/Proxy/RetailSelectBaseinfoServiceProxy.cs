using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailSelectBaseinfo page.
    /// </summary>
    public class RetailSelectBaseinfoServiceProxy : PageServiceProxy
    {
        public RetailSelectBaseinfoServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailSelectBaseinfoService.ajax")
        {
        }
    }
}
