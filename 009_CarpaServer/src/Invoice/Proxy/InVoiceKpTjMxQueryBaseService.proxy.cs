/*
 * Client proxy that only sets the PageServiceProxy address to
 * CarpaServer.Invoice.InVoiceKpTjMxQueryBaseService.ajax and declares no remote calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Invoice.Proxy {
    public class InVoiceKpTjMxQueryBaseServiceProxy : PageServiceProxy {
        public InVoiceKpTjMxQueryBaseServiceProxy()
			: base("CarpaServer/CarpaServer.Invoice.InVoiceKpTjMxQueryBaseService.ajax") {
        }
    }
}
