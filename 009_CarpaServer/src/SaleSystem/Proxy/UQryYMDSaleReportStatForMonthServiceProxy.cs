using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    ///<summary>
    ///UQryYMDSaleReportStatForMonthService页面服务代理类
    ///</summary>
    public class UQryYMDSaleReportStatForMonthServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///UQryYMDSaleReportStatForMonthService页面服务代理类
        ///</summary>
        public UQryYMDSaleReportStatForMonthServiceProxy(): base(

        "CarpaServer/CarpaServer.SaleSystem.UQryYMDSaleReportStatForMonthService.ajax")
        {
            
        }
    }
}
