/*
 * A PageServiceProxy fixed to one service path, with no further members.
 */
using Carpa.Net;

namespace CarpaServer.PriceProtect.Proxy
{
	public class PriceProtectInputServiceProxy : PageServiceProxy
	{
		public PriceProtectInputServiceProxy()
			: base("CarpaServer/CarpaServer.PriceProtect.PriceProtectInputService.ajax")
		{
		}
	}
}
