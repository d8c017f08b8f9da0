/*
 * Points the inherited PageServiceProxy at the Buy StockAnalyseForProviderListService address
 * string without adding any calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
    public class StockAnalyseForProviderListServiceProxy : PageServiceProxy
    {
        public StockAnalyseForProviderListServiceProxy()
            : base("CarpaServer/CarpaServer.Buy.StockAnalyseForProviderListService.ajax")
        {
        }
    }
}
