/*
 * Binds PageServiceProxy to the CentChangeListService ajax path and declares no remote calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
    public class CentChangeListServiceProxy : PageServiceProxy
    {
        public CentChangeListServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.CentChangeListService.ajax")
        {
        }
    }
}
