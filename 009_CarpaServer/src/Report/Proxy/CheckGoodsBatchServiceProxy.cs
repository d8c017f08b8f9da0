using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CheckGoodsBatch page.
    /// </summary>
    public class CheckGoodsBatchServiceProxy : PageServiceProxy
    {
        public CheckGoodsBatchServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CheckGoodsBatchService.ajax")
        {
        }
    }
}
