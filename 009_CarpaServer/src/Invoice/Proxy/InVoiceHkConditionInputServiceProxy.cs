/*
 * Binds a PageServiceProxy to the Invoice InVoiceHkConditionInputService ajax path and declares no
 * service calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Invoice.Proxy
{
    public class InVoiceHkConditionInputServiceProxy : PageServiceProxy { 
        public InVoiceHkConditionInputServiceProxy()
            : base("CarpaServer/CarpaServer.Invoice.InVoiceHkConditionInputService.ajax")
        {
        }

    }
}
