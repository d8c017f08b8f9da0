/*
 * Binds a PageServiceProxy to the VipCardReaderPlushDownService path and adds no methods of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipCardReaderPlushDownServiceProxy : PageServiceProxy
    {
        public VipCardReaderPlushDownServiceProxy():
            base("CarpaServer/CarpaServer.QP.Nvip.VipCardReaderPlushDownService.ajax")
		{
		}
    }
}
