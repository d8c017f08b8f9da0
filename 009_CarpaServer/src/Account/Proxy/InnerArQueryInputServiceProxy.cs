/*
 * Client proxy tied to the InnerArQueryInputService ajax address, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// InnerArQueryInputServiceProxy
	/// </summary>
	public class InnerArQueryInputServiceProxy : PageServiceProxy
	{
		public InnerArQueryInputServiceProxy() : base("CarpaServer/CarpaServer.Account.InnerArQueryInputService.ajax") { }
		
	}
}
