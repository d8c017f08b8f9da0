using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CheckGoodsBatchKW page.
    /// </summary>
    public class CheckGoodsBatchKWServiceProxy : PageServiceProxy
    {
        public CheckGoodsBatchKWServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CheckGoodsBatchKWService.ajax")
        {
        }
    }
}
