/*
 * Client-side proxy that only points PageServiceProxy at the
 * CarpaServer.Account.EmpHkFxFbDetailService.ajax address and declares no remote calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy {
    public class EmpHkFxFbDetailServiceProxy : PageServiceProxy {
        public EmpHkFxFbDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Account.EmpHkFxFbDetailService.ajax") {
        }
    }
}
