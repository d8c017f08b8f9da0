/*
 * Binds a page service proxy to the combination sale bill input ajax path, declaring no calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Combination.Proxy
{
	public class CombinationSaleBillInputServiceProxy : PageServiceProxy
	{
		public CombinationSaleBillInputServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.Combination.CombinationSaleBillInputService.ajax")
		{
		}
	}
}
