using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's OperateLog page.
    /// </summary>
    public class OperateLogServiceProxy : PageServiceProxy
    {
        public OperateLogServiceProxy()
            : base("CarpaServer/CarpaServer.Report.OperateLogService.ajax")
        {
        }
    }
}
