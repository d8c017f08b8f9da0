/*
 * Points a page proxy at the BillCheckAndAcceptService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCenter.Proxy
{
	public class BillCheckAndAcceptServiceProxy : PageServiceProxy
	{
		public BillCheckAndAcceptServiceProxy() : base("CarpaServer/CarpaServer.BillCenter.BillCheckAndAcceptService.ajax"){}
	}
}
