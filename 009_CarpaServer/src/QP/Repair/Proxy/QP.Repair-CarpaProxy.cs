/*
 * Only supplies the service address to the base proxy; it declares no calls.
 */
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy {
    public class CentChangeLineServiceProxy : PageServiceProxy {

        public CentChangeLineServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.CentChangeLineService.ajax") {
        }

    }
}
