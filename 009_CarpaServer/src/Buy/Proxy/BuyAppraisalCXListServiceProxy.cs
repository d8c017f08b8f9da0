/*
 * Binds a PageServiceProxy to the BuyAppraisalCXListService path and adds no methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Buy.Proxy
{
    public class BuyAppraisalCXListServiceProxy : PageServiceProxy
    {
        public BuyAppraisalCXListServiceProxy():
            base("CarpaServer/CarpaServer.Buy.BuyAppraisalCXListService.ajax")
		{
		}
    }
}
