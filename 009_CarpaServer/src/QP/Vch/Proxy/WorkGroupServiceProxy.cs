/*
 * Binds a page service proxy to the WorkGroupService path and adds no calls.
 */
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.QP.Vch.Proxy {
    public class WorkGroupServiceProxy : PageServiceProxy {
        public WorkGroupServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Vch.WorkGroupService.ajax")
        { }
    }
}
