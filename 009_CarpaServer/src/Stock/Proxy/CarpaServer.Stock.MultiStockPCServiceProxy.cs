/*
 * A constructor-only proxy bound to the MultiStockPcService ajax path, with no calls declared.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Stock.MultiStockPcServicePage
    /// </summary>
    public class MultiStockPcServiceProxy : PageServiceProxy
    {
        public MultiStockPcServiceProxy() : base("CarpaServer/CarpaServer.Stock.MultiStockPcService.ajax")
        {
        }
    }
}
