/*
 * Adds no calls; it only hands its service address to the base page proxy.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Pose.Proxy {
    public class PosSaleSerialMainServiceProxy : PageServiceProxy {
        public PosSaleSerialMainServiceProxy():base("CarpaServer/CarpaServer.QP.Pose.PosSaleSerialMainService.ajax"){}
    }
}
