using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's IntegralSelPtype page.
    /// </summary>
    public class IntegralSelPtypeServiceProxy : PageServiceProxy
    {
        public IntegralSelPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.IntegralSelPtypeService.ajax")
        {
        }
    }
}
