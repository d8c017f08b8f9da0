/*
 * Binds PageServiceProxy to the CarpaServer.QP.Repair.carWashInputService.ajax address and
 * declares no remote calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy {
    public class carWashInputServiceProxy : PageServiceProxy {
        public carWashInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.carWashInputService.ajax") {
        }
    }
}
