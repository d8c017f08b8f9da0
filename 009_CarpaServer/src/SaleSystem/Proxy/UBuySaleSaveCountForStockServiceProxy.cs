using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    ///<summary>
    ///UBuySaleSaveCountForStockService页面服务代理类
    ///</summary>
    public class UBuySaleSaveCountForStockServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///UBuySaleSaveCountForStockService页面服务代理类
        ///</summary>
        public UBuySaleSaveCountForStockServiceProxy(): base(

        "CarpaServer/CarpaServer.SaleSystem.UBuySaleSaveCountForStockService.ajax")
        {
            
        }
    }
}
