/*
 * Client proxy tied to the BrandAnalyseDetailBaseService ajax address, adding no calls of its own
 * to PageServiceProxy.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// BrandAnalyseDetailBaseServiceProxy
	/// </summary>
	public class BrandAnalyseDetailBaseServiceProxy : PageServiceProxy
	{
		public BrandAnalyseDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.BrandAnalyseDetailBaseService.ajax") { }
		
	}
}
