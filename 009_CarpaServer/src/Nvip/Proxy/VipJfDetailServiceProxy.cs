/*
 * Binds a PageServiceProxy to the VipJfDetailService path and adds nothing else.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Nvip.Proxy
{
    public class VipJfDetailServiceProxy : PageServiceProxy
    {
        public VipJfDetailServiceProxy():
            base("CarpaServer/CarpaServer.Nvip.VipJfDetailService.ajax")
		{
		}
    }
}
