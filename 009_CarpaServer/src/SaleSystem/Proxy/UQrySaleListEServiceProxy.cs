/*
 * Sets the .ajax service address for the base page proxy; no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    public class UQrySaleListEServiceProxy : PageServiceProxy
    {
        public UQrySaleListEServiceProxy()
			: base("CarpaServer/CarpaServer.SaleSystem.UQrySaleListEService.ajax")
		{
		}
    }
}
