/*
 * A constructor-only proxy bound to the SaleHzFxService ajax path; it declares no calls.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Sale.SaleHzFxServicePage
    /// </summary>
    public class SaleHzFxServiceProxy : PageServiceProxy
    {
        public SaleHzFxServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleHzFxService.ajax")
        {
        }
    }
}
