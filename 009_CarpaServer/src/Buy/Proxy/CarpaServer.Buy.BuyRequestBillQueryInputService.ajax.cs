/*
 * Points a page service proxy at the BuyRequestBillQueryInputService path; it adds no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Buy.Proxy
{
	public class BuyRequestBillQueryInputServiceProxy : PageServiceProxy
	{
		public BuyRequestBillQueryInputServiceProxy()  : base("CarpaServer/CarpaServer.Buy.BuyRequestBillQueryInputService.ajax")
		{
		}

	}
}
