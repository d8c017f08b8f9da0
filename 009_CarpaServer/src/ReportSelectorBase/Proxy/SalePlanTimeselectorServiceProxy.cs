using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ReportSelectorBase.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.ReportSelectorBase.SalePlanTimeselectorService
    /// </summary>
    public class SalePlanTimeselectorServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public SalePlanTimeselectorServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.SalePlanTimeselectorService.ajax")
        {
        }
    }
}
