/*
 * Defines a proxy class whose only behavior is passing one fixed ajax service path to its
 * PageServiceProxy base constructor.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy {
    public class PosConfigAllMultSelectorServiceProxy : PageServiceProxy {
        public PosConfigAllMultSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.PosConfigAllMultSelectorService.ajax") { }
    }
}
