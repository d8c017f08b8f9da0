using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's PriceWaveByInPtype page.
    /// </summary>
    public class PriceWaveByInPtypeServiceProxy : PageServiceProxy
    {
        public PriceWaveByInPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.PriceWaveByInPtypeService.ajax")
        {
        }
    }
}
