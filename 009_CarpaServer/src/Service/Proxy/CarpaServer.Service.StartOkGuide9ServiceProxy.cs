/*
 * A constructor-only proxy bound to the StartOkGuide9Service ajax path, with no calls of its own.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Service.StartOkGuide9ServicePage
    /// </summary>
    public class StartOkGuide9ServiceProxy : PageServiceProxy
    {
        public StartOkGuide9ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide9Service.ajax")
        {
        }
    }
}
