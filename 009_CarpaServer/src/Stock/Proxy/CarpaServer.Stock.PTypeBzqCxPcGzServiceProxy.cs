/*
 * A constructor-only proxy bound to the PTypeBzqCxPcGzService ajax path, with no calls declared.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Stock.PTypeBzqCxPcGzServicePage
    /// </summary>
    public class PTypeBzqCxPcGzServiceProxy : PageServiceProxy
    {
        public PTypeBzqCxPcGzServiceProxy() : base("CarpaServer/CarpaServer.Stock.PTypeBzqCxPcGzService.ajax")
        {
        }
    }
}
