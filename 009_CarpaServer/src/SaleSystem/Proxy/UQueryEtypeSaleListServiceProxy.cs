using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    ///<summary>
    ///UQueryEtypeSaleListService页面服务代理类
    ///</summary>
    public class UQueryEtypeSaleListServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///UQueryEtypeSaleListService页面服务代理类
        ///</summary>
        public UQueryEtypeSaleListServiceProxy(): base(

        "CarpaServer/CarpaServer.SaleSystem.UQueryEtypeSaleListService.ajax")
        {
            
        }
    }
}
