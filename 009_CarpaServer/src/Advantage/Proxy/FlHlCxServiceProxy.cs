/*
 * Client proxy bound to the FlHlCxService ajax path, declaring only its constructor.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Advantage.Proxy
{
	public class FlHlCxServiceProxy : PageServiceProxy
	{
		public FlHlCxServiceProxy():
			base("CarpaServer/CarpaServer.Advantage.FlHlCxService.ajax")
		{
		}
	}
}
