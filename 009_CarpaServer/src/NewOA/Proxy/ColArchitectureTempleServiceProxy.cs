/*
 * Client proxy bound to the ColArchitectureTempleService ajax path, with no calls beyond the base
 * class.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
	public class ColArchitectureTempleServiceProxy : PageServiceProxy
	{
		public ColArchitectureTempleServiceProxy():
			base("CarpaServer/CarpaServer.NewOA.ColArchitectureTempleService.ajax")
		{
		}
	}
}
