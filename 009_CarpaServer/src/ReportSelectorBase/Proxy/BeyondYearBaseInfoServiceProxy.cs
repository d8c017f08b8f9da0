using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ReportSelectorBase.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.ReportSelectorBase.BeyondYearBaseInfoService
    /// </summary>
    public class BeyondYearBaseInfoServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public BeyondYearBaseInfoServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.BeyondYearBaseInfoService.ajax")
        {
        }
    }
}
