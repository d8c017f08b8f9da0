/*
 * A constructor-only proxy bound to the StatTypeGatherDetailBaseService ajax path; it adds no
 * methods.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Stat.StatTypeGatherDetailBaseServicePage
    /// </summary>
    public class StatTypeGatherDetailBaseServiceProxy : PageServiceProxy
    {
        public StatTypeGatherDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatTypeGatherDetailBaseService.ajax")
        {
        }
    }
}
