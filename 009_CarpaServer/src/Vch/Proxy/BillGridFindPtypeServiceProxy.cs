/*
 * Client proxy with no methods of its own, bound to the BillGridFindPtypeService .ajax path
 * through its base.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class BillGridFindPtypeServiceProxy : PageServiceProxy
    {
        public BillGridFindPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BillGridFindPtypeService.ajax")
        {
        }
    }
}
