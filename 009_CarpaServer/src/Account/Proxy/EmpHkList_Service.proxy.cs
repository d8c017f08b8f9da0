/*
 * Binds PageServiceProxy to the CarpaServer.Account.EmpHkListService.ajax address and declares no
 * remote methods of its own.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy {
    public class EmpHkListServiceProxy : PageServiceProxy {
        public EmpHkListServiceProxy()
			: base("CarpaServer/CarpaServer.Account.EmpHkListService.ajax") {
        }
    }
}
