/*
 * A constructor-only proxy bound to the PriceBill_InputService ajax path, with no calls declared
 * here.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Vch.PriceBill_InputServicePage
    /// </summary>
    public class PriceBill_InputServiceProxy : PageServiceProxy
    {
        public PriceBill_InputServiceProxy() : base("CarpaServer/CarpaServer.Vch.PriceBill_InputService.ajax")
        {
        }

    }

}
