using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    ///<summary>
    ///UMonthCharService页面服务代理类
    ///</summary>
    public class UMonthCharServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///UMonthCharService页面服务代理类
        ///</summary>
        public UMonthCharServiceProxy(): base(

        "CarpaServer/CarpaServer.SaleSystem.UMonthCharService.ajax")
        {
            
        }
    }
}
