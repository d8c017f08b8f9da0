/*
 * Supplies the .ajax service address to the base page proxy; no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    public class UQrySaleListKServiceProxy : PageServiceProxy
    {
        public UQrySaleListKServiceProxy()
			: base("CarpaServer/CarpaServer.SaleSystem.UQrySaleListKService.ajax")
		{
		}
    }
}
