/*
 * Binds a PageServiceProxy to the Common DtypeSelectorService ajax path and declares no service
 * calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class DtypeSelectorServiceProxy : PageServiceProxy
    {
        public DtypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.DtypeSelectorService.ajax")
        {
        }

    }
}
