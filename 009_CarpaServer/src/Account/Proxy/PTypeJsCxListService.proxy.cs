/*
 * Binds PageServiceProxy to the CarpaServer.Account.PTypeJsCxListService.ajax address without
 * adding any remote calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy {
    public class PTypeJsCxListServiceProxy : PageServiceProxy {
        public PTypeJsCxListServiceProxy()
			: base("CarpaServer/CarpaServer.Account.PTypeJsCxListService.ajax") {
        }
    }
}
