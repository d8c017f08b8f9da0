/*
 * Binds a PageServiceProxy to the InitSerialDealSelStateService path and adds no methods of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Serial.Proxy
{
    public class InitSerialDealSelStateServiceProxy : PageServiceProxy
    {
        public InitSerialDealSelStateServiceProxy():
            base("CarpaServer/CarpaServer.Serial.InitSerialDealSelStateService.ajax")
		{
		}
    }
}
