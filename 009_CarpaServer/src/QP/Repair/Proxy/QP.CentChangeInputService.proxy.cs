/*
 * Only binds PageServiceProxy to the CarpaServer.QP.Repair.CentChangeInputService.ajax address and
 * declares no calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy {
    public class CentChangeInputServiceProxy : PageServiceProxy {
        public CentChangeInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.CentChangeInputService.ajax") {
        }
    }
}
