/*
 * Points a page proxy at the SetUnitAnalyService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	public class SetUnitAnalyServiceProxy : PageServiceProxy
	{
		public SetUnitAnalyServiceProxy() : base("CarpaServer/CarpaServer.Account.SetUnitAnalyService.ajax"){}
	}
}
