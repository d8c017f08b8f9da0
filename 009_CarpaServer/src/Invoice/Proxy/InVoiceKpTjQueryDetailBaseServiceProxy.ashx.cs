/*
 * Declares no calls and only hands the InVoiceKpTjQueryDetailBase service path to the inherited
 * proxy.
 */
using Carpa.Net;

namespace CarpaServer.Invoice.Proxy
{
    public class InVoiceKpTjQueryDetailBaseServiceProxy : PageServiceProxy
    {
        public InVoiceKpTjQueryDetailBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Invoice.InVoiceKpTjQueryDetailBaseService.ajax")
        {
        }
    }
}
