/*
 * Points a page proxy at the BackDetailService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Auditing.Proxy
{
	public class BackDetailServiceProxy : PageServiceProxy
	{
		public BackDetailServiceProxy() : base("CarpaServer/CarpaServer.Auditing.BackDetailService.ajax"){}
	}
}
