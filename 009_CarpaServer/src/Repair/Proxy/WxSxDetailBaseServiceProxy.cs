/*
 * Client proxy with no methods of its own, bound to the WxSxDetailBaseService .ajax path through
 * the PageServiceProxy base.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy
{
    public class WxSxDetailBaseServiceProxy : PageServiceProxy
    {
        public WxSxDetailBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxSxDetailBaseService.ajax")
        {
        }
    }
}
