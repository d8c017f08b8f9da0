using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BillPtypeQty page.
    /// </summary>
    public class BillPtypeQtyServiceProxy : PageServiceProxy
    {
        public BillPtypeQtyServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BillPtypeQtyService.ajax")
        {
        }
    }
}
