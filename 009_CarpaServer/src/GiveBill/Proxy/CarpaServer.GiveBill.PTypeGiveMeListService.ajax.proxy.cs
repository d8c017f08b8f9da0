/*
 * Binds PageServiceProxy to the PTypeGiveMeListService ajax path and declares no remote calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.GiveBill.Proxy
{
    public class PTypeGiveMeListServiceProxy : PageServiceProxy
    {
        public PTypeGiveMeListServiceProxy()
            : base("CarpaServer/CarpaServer.GiveBill.PTypeGiveMeListService.ajax")
        {
        }
    }
}
