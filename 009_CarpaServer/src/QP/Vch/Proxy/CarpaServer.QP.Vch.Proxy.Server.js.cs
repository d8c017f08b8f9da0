/*
 * Declares a proxy with no methods that only gives PanelGridService's address to PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Vch.Proxy {
    public class PanelGridServiceProxy : PageServiceProxy
    {
        public PanelGridServiceProxy () : base ("CarpaServer/CarpaServer.QP.Vch.PanelGridService.ajax") {}
    }
}
