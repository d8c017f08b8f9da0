/*
 * Points a PageServiceProxy subclass at the StatTypeGatherDetailBaseService path. It declares no
 * remote calls, so everything it can invoke comes from the base.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// 序时个人业绩统计ServiceProxy
    /// </summary>
    public class StatTypeGatherDetailBaseServiceProxy:PageServiceProxy
    {
        public StatTypeGatherDetailBaseServiceProxy()
            :base("CarpaServer/CarpaServer.Stat.StatTypeGatherDetailBaseService.ajax")
        { 
        }
    }
}
