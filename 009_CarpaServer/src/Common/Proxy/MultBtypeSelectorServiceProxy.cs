/*
 * Binds a PageServiceProxy to the Common MultBtypeSelectorService ajax path and declares no
 * service calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class MultBtypeSelectorServiceProxy : PageServiceProxy { 
        public MultBtypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.MultBtypeSelectorService.ajax")
        {
        }

    }
}
