using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedAssetsList page.
    /// </summary>
    public class FixedAssetsListServiceProxy : PageServiceProxy
    {
        public FixedAssetsListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedAssetsListService.ajax")
        {
        }
    }
}
