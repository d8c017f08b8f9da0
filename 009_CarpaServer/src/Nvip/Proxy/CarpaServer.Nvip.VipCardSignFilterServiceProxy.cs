/*
 * A constructor-only proxy bound to the VipCardSignFilterService ajax path; it declares no calls
 * of its own.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Nvip.VipCardSignFilterServicePage
    /// </summary>
    public class VipCardSignFilterServiceProxy : PageServiceProxy
    {
        public VipCardSignFilterServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCardSignFilterService.ajax")
        {
        }
    }
}
