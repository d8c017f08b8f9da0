using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's OperateLogQuery page.
    /// </summary>
    public class OperateLogQueryServiceProxy : PageServiceProxy
    {
        public OperateLogQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Other.OperateLogQueryService.ajax")
        {
        }
    }
}
