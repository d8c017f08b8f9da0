/*
 * Binds the inherited PageServiceProxy to the Demo DressMultiDbPageService address string and adds
 * no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Demo.Proxy
{
    public class DressMultiDbPageServiceProxy : PageServiceProxy
    {
        public DressMultiDbPageServiceProxy()
            : base("CarpaServer/CarpaServer.Demo.DressMultiDbPageService.ajax")
        {
        }
    }
}
