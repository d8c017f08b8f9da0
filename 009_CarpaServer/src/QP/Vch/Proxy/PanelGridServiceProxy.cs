/*
 * Adds no calls; it only binds PageServiceProxy to one address.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Vch.Proxy {
    public class PanelGridServiceProxy : PageServiceProxy {
        public PanelGridServiceProxy():base("CarpaServer/CarpaServer.QP.Vch.PanelGridService.ajax"){}
    }
}
