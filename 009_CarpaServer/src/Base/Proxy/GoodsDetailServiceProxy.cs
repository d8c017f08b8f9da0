/*
 * Points the base page proxy at its .ajax service address and adds no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class GoodsDetailServiceProxy : PageServiceProxy
    {
        public GoodsDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Base.GoodsDetailService.ajax")
		{
		}
    }
}
