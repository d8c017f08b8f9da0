using Carpa.Net;

namespace CarpaServer.QP.Pose.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.QP.Pose.PosMonthSaleDetailService: the POS monthly sale detail report's service, called by path only.
    /// </summary>
    public class PosMonthSaleDetailServiceProxy : PageServiceProxy
    {
        public PosMonthSaleDetailServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosMonthSaleDetailService.ajax")
        {
        }
    }
}
