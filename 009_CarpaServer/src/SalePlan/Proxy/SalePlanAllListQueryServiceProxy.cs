/*
 * Client proxy bound to the SalePlanAllListQueryService ajax path, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.SalePlan.Proxy
{
    public class SalePlanAllListQueryServiceProxy : PageServiceProxy
    {
        public SalePlanAllListQueryServiceProxy() : base("CarpaServer/CarpaServer.SalePlan.SalePlanAllListQueryService.ajax") { }

    }
}
