using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CheckGoodsBatchPhysical page.
    /// </summary>
    public class CheckGoodsBatchPhysicalServiceProxy : PageServiceProxy
    {
        public CheckGoodsBatchPhysicalServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CheckGoodsBatchPhysicalService.ajax")
        {
        }
    }
}
