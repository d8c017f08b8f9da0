using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Sale.SaleCostFyMxService
    /// </summary>
    public class SaleCostFyMxServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public SaleCostFyMxServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleCostFyMxService.ajax")
        {
        }
    }
}
