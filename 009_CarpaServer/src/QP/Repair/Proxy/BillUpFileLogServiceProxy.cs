/*
 * Client proxy bound to the BillUpFileLogService ajax path, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.QP.Repair.Proxy
{
    public class BillUpFileLogServiceProxy : PageServiceProxy
    {
        public BillUpFileLogServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.BillUpFileLogService.ajax") { }

    }
}
