/*
 * Supplies a service path to PageServiceProxy and declares nothing else, so all of its behaviour
 * is inherited.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    public class DepYfCxDwListServiceProxy : PageServiceProxy
    {
        public DepYfCxDwListServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYfCxDwListService.ajax") { }     

    }
}
