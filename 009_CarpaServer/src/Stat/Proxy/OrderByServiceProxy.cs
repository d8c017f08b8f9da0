using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
	/// <summary>
	/// Client-side proxy bound to the OrderBy service address, with no call methods.
	/// </summary>
	public class OrderByServiceProxy : Carpa.Net.PageServiceProxy
	{
		public OrderByServiceProxy() : base("CarpaServer/CarpaServer.Stat.OrderByService.ajax")
		{
		}
	}
}
