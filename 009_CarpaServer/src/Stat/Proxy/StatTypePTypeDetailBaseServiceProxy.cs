/*
 * Binds StatTypePTypeDetailBaseServiceProxy to its .ajax path; it declares no calls of its own
 * beyond PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    public class StatTypePTypeDetailBaseServiceProxy : PageServiceProxy
    {
		public StatTypePTypeDetailBaseServiceProxy () : base("CarpaServer/CarpaServer.Stat.StatTypePTypeDetailBaseService.ajax")
		{
		}
			
    }
}
