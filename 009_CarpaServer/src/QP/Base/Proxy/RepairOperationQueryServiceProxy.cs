/*
 * Client proxy bound to the RepairOperationQueryService ajax path, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.QP.Base.Proxy
{
    public class RepairOperationQueryServiceProxy : PageServiceProxy
    {
        public RepairOperationQueryServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairOperationQueryService.ajax") { }

    }
}
