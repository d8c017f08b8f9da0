/*
 * Client proxy bound to the ShareFeeBillReport_InputService ajax endpoint; it declares no calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    public class ShareFeeBillReport_InputServiceProxy : PageServiceProxy {
        public ShareFeeBillReport_InputServiceProxy() : base("CarpaServer/CarpaServer.Vch.ShareFeeBillReport_InputService.ajax") {}

    }
}
