/*
 * Supplies the .ajax service address to the base page proxy and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PH.Proxy
{
    public class NBPHPtypeOrderListServiceProxy : PageServiceProxy
    {
        public NBPHPtypeOrderListServiceProxy()
            : base("CarpaServer/CarpaServer.PH.NBPHPtypeOrderListService.ajax")
        {
        }
    }
}
