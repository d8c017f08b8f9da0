/*
 * Declares no calls of its own; it only binds the base page proxy to this address string.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy {
    public class ThreePacketsMxQueryDetailServiceProxy : PageServiceProxy {
        public ThreePacketsMxQueryDetailServiceProxy():base("CarpaServer/CarpaServer.QP.Repair.ThreePacketsMxQueryDetailService.ajax"){}
    }
}
