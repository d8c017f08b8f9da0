/*
 * Proxy with no calls of its own; its constructor only hands a fixed ajax endpoint path to
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Belvovel.Proxy
{
	public class Belvovel_OrderBillQueryInputServiceProxy : PageServiceProxy
	{
        public Belvovel_OrderBillQueryInputServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.Belvovel_OrderBillQueryInputService.ajax")
        { 
        }
    }
}
