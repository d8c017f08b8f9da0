/*
 * Binds the inherited PageServiceProxy to the Demo DressGridQueryDemoService address string and
 * adds no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Demo.Proxy
{
    public class DressGridQueryDemoServiceProxy : PageServiceProxy
    {
        public DressGridQueryDemoServiceProxy()
            : base("CarpaServer/CarpaServer.Demo.DressGridQueryDemoService.ajax")
        {
        }
    }
}
