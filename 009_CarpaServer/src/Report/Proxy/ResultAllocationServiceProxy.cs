using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ResultAllocation page.
    /// </summary>
    public class ResultAllocationServiceProxy : PageServiceProxy
    {
        public ResultAllocationServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ResultAllocationService.ajax")
        {
        }
    }
}
