/*
 * Client proxy bound to the DepYfCxDwLineService ajax endpoint, adding no calls itself.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy {
    public class DepYfCxDwLineServiceProxy : PageServiceProxy {
        public DepYfCxDwLineServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYfCxDwLineService.ajax") {}
    }
}
