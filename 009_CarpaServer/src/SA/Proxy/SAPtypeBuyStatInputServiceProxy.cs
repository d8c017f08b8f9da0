using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SA.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.SA.SAPtypeBuyStatInputService
    /// </summary>
    public class SAPtypeBuyStatInputServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public SAPtypeBuyStatInputServiceProxy() : base("CarpaServer/CarpaServer.SA.SAPtypeBuyStatInputService.ajax")
        {
        }
    }
}
