using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    ///<summary>
    ///UPUnSaleQryService页面服务代理类
    ///</summary>
    public class UPUnSaleQryServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///UPUnSaleQryService页面服务代理类
        ///</summary>
        public UPUnSaleQryServiceProxy(): base(

        "CarpaServer/CarpaServer.SaleSystem.UPUnSaleQryService.ajax")
        {
            
        }
    }
}
