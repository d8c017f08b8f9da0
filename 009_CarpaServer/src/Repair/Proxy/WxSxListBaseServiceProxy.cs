/*
 * PageServiceProxy subclass pointed at the WxSxListBaseService path, adding no remote calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy
{
    public class WxSxListBaseServiceProxy : PageServiceProxy
    {
        public WxSxListBaseServiceProxy()
            :base("CarpaServer/CarpaServer.Repair.WxSxListBaseService.ajax")
        { 
        }
    }
}
