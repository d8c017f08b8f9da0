using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FeeDistributeQuery page.
    /// </summary>
    public class FeeDistributeQueryServiceProxy : PageServiceProxy
    {
        public FeeDistributeQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FeeDistributeQueryService.ajax")
        {
        }
    }
}
