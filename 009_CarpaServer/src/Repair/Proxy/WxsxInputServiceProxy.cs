/*
 * Supplies its service address to the base proxy and declares no calls.
 */
using Carpa.Net;

namespace CarpaServer.Repair.Proxy {
    public class WxsxInputServiceProxy : PageServiceProxy {

        public WxsxInputServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxsxInputService.ajax") {
        }

    }
}
