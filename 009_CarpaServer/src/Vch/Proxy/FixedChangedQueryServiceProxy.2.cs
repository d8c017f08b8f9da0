/*
 * Client proxy bound to the FixedChangedQueryService ajax endpoint, adding no calls itself.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    public class FixedChangedQueryServiceProxy : PageServiceProxy {
        public FixedChangedQueryServiceProxy() : base("CarpaServer/CarpaServer.Vch.FixedChangedQueryService.ajax") {}

    }
}
