/*
 * Binds a page proxy to the InVoiceKpTjQueryBaseService path and, like its sibling, adds no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Invoice.Proxy 
{
    public class InVoiceKpTjQueryBaseServiceProxy : PageServiceProxy 
    {

        public InVoiceKpTjQueryBaseServiceProxy() : 
            base("CarpaServer/CarpaServer.Invoice.InVoiceKpTjQueryBaseService.ajax") 
        {
        }
    }
}
