/*
 * Binds the base page proxy to the DiyDisplayColumnSelecterService path and declares no calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class DiyDisplayColumnSelecterServiceProxy : PageServiceProxy
    {
        public DiyDisplayColumnSelecterServiceProxy()
            : base("CarpaServer/CarpaServer.Service.DiyDisplayColumnSelecterService.ajax")
        {
        }
    }
}
