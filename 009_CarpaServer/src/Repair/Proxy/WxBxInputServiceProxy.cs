/*
 * Binds a PageServiceProxy subclass to the WxBxInputService path with no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy
{
    public class WxBxInputServiceProxy : PageServiceProxy
    {
        public WxBxInputServiceProxy()
            :base("CarpaServer/CarpaServer.Repair.WxBxInputService.ajax")
        { 
        }
    }
}
