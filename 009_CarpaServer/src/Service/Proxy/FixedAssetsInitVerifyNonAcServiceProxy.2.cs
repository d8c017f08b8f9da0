/*
 * Binds a PageServiceProxy to the FixedAssetsInitVerifyNonAcService path and adds no methods of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class FixedAssetsInitVerifyNonAcServiceProxy : PageServiceProxy
    {
        public FixedAssetsInitVerifyNonAcServiceProxy():
            base("CarpaServer/CarpaServer.Service.FixedAssetsInitVerifyNonAcService.ajax")
		{
		}
    }
}
