/*
 * Client proxy with no methods of its own, bound to the PtypeSxFilterService .ajax path through
 * its base.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    public class PtypeSxFilterServiceProxy : PageServiceProxy
    {
        public PtypeSxFilterServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.PtypeSxFilterService.ajax")
        {
        }
    }
}
