/*
 * Only binds PageServiceProxy to the CarpaServer.Invoice.InVoiceHkDetailBaseService.ajax address
 * and declares no calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Invoice.Proxy {
    public class InVoiceHkDetailBaseServiceProxy : PageServiceProxy {
        public InVoiceHkDetailBaseServiceProxy()
			: base("CarpaServer/CarpaServer.Invoice.InVoiceHkDetailBaseService.ajax") {
        }
    }
}
