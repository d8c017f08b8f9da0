using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's GetPtypeJobPricePhysical page.
    /// </summary>
    public class GetPtypeJobPricePhysicalServiceProxy : PageServiceProxy
    {
        public GetPtypeJobPricePhysicalServiceProxy()
            : base("CarpaServer/CarpaServer.Init.GetPtypeJobPricePhysicalService.ajax")
        {
        }
    }
}
