using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BillPtypeUnit page.
    /// </summary>
    public class BillPtypeUnitServiceProxy : PageServiceProxy
    {
        public BillPtypeUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BillPtypeUnitService.ajax")
        {
        }
    }
}
