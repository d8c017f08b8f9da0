using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    ///<summary>
    ///UQryBPEKSaleOrderPService页面服务代理类
    ///</summary>
    public class UQryBPEKSaleOrderPServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///UQryBPEKSaleOrderPService页面服务代理类
        ///</summary>
        public UQryBPEKSaleOrderPServiceProxy(): base(

        "CarpaServer/CarpaServer.SaleSystem.UQryBPEKSaleOrderPService.ajax")
        {
            
        }
    }
}
