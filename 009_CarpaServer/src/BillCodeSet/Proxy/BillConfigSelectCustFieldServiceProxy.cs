/*
 * Points a page proxy at the BillConfigSelectCustFieldService ajax endpoint and declares no calls
 * of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCodeSet.Proxy
{
	public class BillConfigSelectCustFieldServiceProxy : PageServiceProxy
	{
		public BillConfigSelectCustFieldServiceProxy() : base("CarpaServer/CarpaServer.BillCodeSet.BillConfigSelectCustFieldService.ajax"){}
	}
}
