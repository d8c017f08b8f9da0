using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's PosPtypeShow page.
    /// </summary>
    public class PosPtypeShowServiceProxy : PageServiceProxy
    {
        public PosPtypeShowServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.PosPtypeShowService.ajax")
        {
        }
    }
}
