/*
 * Client proxy with no methods of its own, bound to the WxSxListBaseService .ajax path through its
 * base.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy
{
    public class WxSxListBaseServiceProxy : PageServiceProxy
    {
        public WxSxListBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxSxListBaseService.ajax")
        {
        }
    }
}
