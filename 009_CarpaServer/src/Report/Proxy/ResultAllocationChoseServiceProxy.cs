using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ResultAllocationChose page.
    /// </summary>
    public class ResultAllocationChoseServiceProxy : PageServiceProxy
    {
        public ResultAllocationChoseServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ResultAllocationChoseService.ajax")
        {
        }
    }
}
