/*
 * Binds its service address through the base constructor and declares no further calls.
 */
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    public class BillSelectUnitServiceProxy : PageServiceProxy {

        public BillSelectUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BillSelectUnitService.ajax") {
        }

    }
}
