/*
 * Only binds PageServiceProxy to the CarpaServer.Common.MultiEmployeeSelectorService.ajax address
 * and declares no remote calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy {
    public class MultiEmployeeSelectorServiceProxy : PageServiceProxy {
        public MultiEmployeeSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.Common.MultiEmployeeSelectorService.ajax") {
        }
    }
}
