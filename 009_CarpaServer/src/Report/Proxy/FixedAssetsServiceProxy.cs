using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedAssets page.
    /// </summary>
    public class FixedAssetsServiceProxy : PageServiceProxy
    {
        public FixedAssetsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedAssetsService.ajax")
        {
        }
    }
}
