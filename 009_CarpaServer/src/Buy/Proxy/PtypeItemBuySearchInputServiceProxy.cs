using Carpa.Net;
using Carpa.Archives;
using Carpa.Collections;
using Carpa.Expressions;
namespace CarpaServer.Buy.Proxy
{
	/// <summary>
	/// Exposes only the endpoint path and declares no service methods.
	/// </summary>
	public class PtypeItemBuySearchInputServiceProxy : PageServiceProxy
	{
		public PtypeItemBuySearchInputServiceProxy() : base("CarpaServer/CarpaServer.Buy.PtypeItemBuySearchInputService.ajax")
		{
		}
	}
}
