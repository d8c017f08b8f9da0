using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BtypeProfitQuery page.
    /// </summary>
    public class BtypeProfitQueryServiceProxy : PageServiceProxy
    {
        public BtypeProfitQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BtypeProfitQueryService.ajax")
        {
        }
    }
}
