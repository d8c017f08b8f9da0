/*
 * Client proxy bound to the SalePlanAllListService ajax path, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.SalePlan.Proxy
{
    public class SalePlanAllListServiceProxy : PageServiceProxy
    {
        public SalePlanAllListServiceProxy() : base("CarpaServer/CarpaServer.SalePlan.SalePlanAllListService.ajax") { }

    }
}
