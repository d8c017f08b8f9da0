/*
 * Client proxy tied to the queryPerformanceDistributiondetailService ajax address, adding no calls
 * of its own to PageServiceProxy.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// queryPerformanceDistributiondetailServiceProxy
	/// </summary>
	public class queryPerformanceDistributiondetailServiceProxy : PageServiceProxy
	{
		public queryPerformanceDistributiondetailServiceProxy() : base("CarpaServer/CarpaServer.Account.queryPerformanceDistributiondetailService.ajax") { }
		
	}
}
