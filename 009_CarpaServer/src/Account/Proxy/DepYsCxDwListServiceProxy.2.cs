/*
 * Client proxy bound to the DepYsCxDwListService ajax endpoint, adding no calls itself.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy {
    public class DepYsCxDwListServiceProxy : PageServiceProxy {
        public DepYsCxDwListServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYsCxDwListService.ajax") {}
    }
}
