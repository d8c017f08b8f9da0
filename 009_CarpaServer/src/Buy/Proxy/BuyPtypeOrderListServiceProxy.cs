using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
    ///<summary>
    ///BuyPtypeOrderListService页面服务代理类
    ///</summary>
    public class BuyPtypeOrderListServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///BuyPtypeOrderListService页面服务代理类
        ///</summary>
        public BuyPtypeOrderListServiceProxy(): base(

        "CarpaServer/CarpaServer.Buy.BuyPtypeOrderListService.ajax")
        {
            
        }
    }
}
