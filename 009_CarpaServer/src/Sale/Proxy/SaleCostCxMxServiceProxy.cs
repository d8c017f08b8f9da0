/*
 * Client proxy with no methods of its own, bound to the SaleCostCxMxService .ajax path through its
 * base.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
    public class SaleCostCxMxServiceProxy : PageServiceProxy
    {
        public SaleCostCxMxServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.SaleCostCxMxService.ajax")
        {
        }
    }
}
