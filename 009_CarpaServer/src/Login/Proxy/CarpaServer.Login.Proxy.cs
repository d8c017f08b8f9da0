/*
 * Binds LoginCheckServiceProxy to its .ajax path and adds no calls beyond those inherited from
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Login.Proxy
{
    public class LoginCheckServiceProxy : PageServiceProxy
    {
		public LoginCheckServiceProxy () : base("CarpaServer/CarpaServer.Login.LoginCheckService.ajax")
		{
		}
			
    }
}
