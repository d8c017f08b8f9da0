/*
 * Binds a PageServiceProxy to the DeliveryDetailInputlService path and adds no methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Pos.Proxy
{
    public class DeliveryDetailInputlServiceProxy : PageServiceProxy
    {
        public DeliveryDetailInputlServiceProxy():
            base("CarpaServer/CarpaServer.Pos.DeliveryDetailInputlService.ajax")
		{
		}
    }
}
