using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's MyAudit page.
    /// </summary>
    public class MyAuditServiceProxy : PageServiceProxy
    {
        public MyAuditServiceProxy()
            : base("CarpaServer/CarpaServer.Report.MyAuditService.ajax")
        {
        }
    }
}
