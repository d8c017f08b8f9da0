/*
 * Binds the Belvovel service path and declares no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
    public class ServiceProxy : PageServiceProxy
    {
        public ServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.Service.ajax") { }     

    }
}
