/*
 * Binds PageServiceProxy to the InVoiceXsConditionInputService ajax path in the Invoice namespace
 * and adds no remote calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Invoice.Proxy
{
    public class InVoiceXsConditionInputServiceProxy : PageServiceProxy
    {
        public InVoiceXsConditionInputServiceProxy()
            : base("CarpaServer/CarpaServer.Invoice.InVoiceXsConditionInputService.ajax")
        {
        }
    }
}
