/*
 * Declares a proxy without methods that only hands StaffCommissionReferenceService's address to
 * PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy {
    public class StaffCommissionReferenceServiceProxy : PageServiceProxy
    {
        public StaffCommissionReferenceServiceProxy () : base ("CarpaServer/CarpaServer.Stat.StaffCommissionReferenceService.ajax") {}
    }
}
