/*
 * Binds a page proxy to its invoice service path, and any calls it offers come from the base
 * class.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Invoice.Proxy 
{
    public class InVoiceHkLineBaseServiceProxy : PageServiceProxy 
    {
        public InVoiceHkLineBaseServiceProxy() : 
            base("CarpaServer/CarpaServer.Invoice.InVoiceHkLineBaseService.ajax") 
        {
        }
    }
}
