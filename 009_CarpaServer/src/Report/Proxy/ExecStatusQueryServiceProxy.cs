using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ExecStatusQuery page.
    /// </summary>
    public class ExecStatusQueryServiceProxy : PageServiceProxy
    {
        public ExecStatusQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ExecStatusQueryService.ajax")
        {
        }
    }
}
