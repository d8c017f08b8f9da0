/*
 * Client proxy that only sets the base PageServiceProxy address to
 * CarpaServer.Account.DepartCgTJDetailBaseService.ajax and declares no calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy {
    public class DepartCgTJDetailBaseServiceProxy : PageServiceProxy {
        public DepartCgTJDetailBaseServiceProxy()
			: base("CarpaServer/CarpaServer.Account.DepartCgTJDetailBaseService.ajax") {
        }
    }
}
