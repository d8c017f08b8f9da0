/*
 * Declares a proxy without methods that only passes DiyPtypeFilterRangeService's address to
 * PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Test.DIYsys.Proxy {
    public class DiyPtypeFilterRangeServiceProxy : PageServiceProxy
    {
        public DiyPtypeFilterRangeServiceProxy () : base ("CarpaServer/CarpaServer.Test.DIYsys.DiyPtypeFilterRangeService.ajax") {}
    }
}
