/*
 * Binds PageServiceProxy to the BTypeGiveMeListService ajax path and declares no remote calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.GiveBill.Proxy
{
    public class BTypeGiveMeListServiceProxy : PageServiceProxy
    {
        public BTypeGiveMeListServiceProxy()
            : base("CarpaServer/CarpaServer.GiveBill.BTypeGiveMeListService.ajax")
        {
        }
    }
}
