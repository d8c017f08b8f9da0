using Carpa.Net;

namespace CarpaServer.SalePlan.Proxy
{
    ///<summary>
    ///SalePlanFinishReportService页面服务代理类
    ///</summary>
    public class SalePlanFinishReportServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///SalePlanFinishReportService页面服务代理类
        ///</summary>
        public SalePlanFinishReportServiceProxy(): base(

        "CarpaServer/CarpaServer.SalePlan.SalePlanFinishReportService.ajax")
        {
            
        }
    }
}
