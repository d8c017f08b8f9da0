/*
 * Client proxy tied to the YsYfCxListService ajax address, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// YsYfCxListServiceProxy
	/// </summary>
	public class YsYfCxListServiceProxy : PageServiceProxy
	{
		public YsYfCxListServiceProxy() : base("CarpaServer/CarpaServer.Account.YsYfCxListService.ajax") { }
		
	}
}
