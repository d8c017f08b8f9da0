/*
 * A constructor-only proxy bound to the VipCardInputService ajax path, with no calls declared
 * here.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.QP.Vch.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.QP.Vch.VipCardInputServicePage
    /// </summary>
    public class VipCardInputServiceProxy : PageServiceProxy
    {
        public VipCardInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.VipCardInputService.ajax")
        {
        }
    }
}
