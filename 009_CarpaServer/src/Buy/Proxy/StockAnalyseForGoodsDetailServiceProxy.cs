/*
 * Points the inherited PageServiceProxy at the Buy StockAnalyseForGoodsDetailService address
 * string without adding any calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
    public class StockAnalyseForGoodsDetailServiceProxy : PageServiceProxy
    {
        public StockAnalyseForGoodsDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Buy.StockAnalyseForGoodsDetailService.ajax")
        {
        }
    }
}
