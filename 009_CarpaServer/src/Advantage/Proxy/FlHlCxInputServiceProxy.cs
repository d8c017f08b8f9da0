/*
 * Client proxy bound to the FlHlCxInputService ajax path, adding nothing but that path.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Advantage.Proxy
{
	public class FlHlCxInputServiceProxy : PageServiceProxy
	{
		public FlHlCxInputServiceProxy():
			base("CarpaServer/CarpaServer.Advantage.FlHlCxInputService.ajax")
		{
		}
	}
}
