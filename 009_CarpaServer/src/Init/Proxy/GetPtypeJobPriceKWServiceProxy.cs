using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's GetPtypeJobPriceKW page.
    /// </summary>
    public class GetPtypeJobPriceKWServiceProxy : PageServiceProxy
    {
        public GetPtypeJobPriceKWServiceProxy()
            : base("CarpaServer/CarpaServer.Init.GetPtypeJobPriceKWService.ajax")
        {
        }
    }
}
