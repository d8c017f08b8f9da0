/*
 * Binds a PageServiceProxy to the Stat StatBtypeSellBackListService ajax path and declares no
 * service calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
    public class StatBtypeSellBackListServiceProxy : PageServiceProxy { 
        public StatBtypeSellBackListServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.StatBtypeSellBackListService.ajax")
        {
        }

    }
}
