using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Stock.PullSignalInputService
    /// </summary>
    public class PullSignalInputServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public PullSignalInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.PullSignalInputService.ajax")
        {
        }
    }
}
