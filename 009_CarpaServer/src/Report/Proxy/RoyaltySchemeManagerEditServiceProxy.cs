using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's RoyaltySchemeManagerEdit page.
    /// </summary>
    public class RoyaltySchemeManagerEditServiceProxy : PageServiceProxy
    {
        public RoyaltySchemeManagerEditServiceProxy()
            : base("CarpaServer/CarpaServer.Report.RoyaltySchemeManagerEditService.ajax")
        {
        }
    }
}
