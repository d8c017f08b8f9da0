using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BillPtypeStock page.
    /// </summary>
    public class BillPtypeStockServiceProxy : PageServiceProxy
    {
        public BillPtypeStockServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BillPtypeStockService.ajax")
        {
        }
    }
}
