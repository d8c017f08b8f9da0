using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// Client-side proxy bound to the AllotDistQueryConfig service address, with no call methods.
	/// </summary>
	public class AllotDistQueryConfigServiceProxy : Carpa.Net.PageServiceProxy
	{
		public AllotDistQueryConfigServiceProxy() : base("CarpaServer/CarpaServer.Stock.AllotDistQueryConfigService.ajax")
		{
		}
	}
}
