/*
 * Gives the base page proxy its .ajax address and nothing else.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PH.Proxy
{
    public class PH1ServiceProxy : PageServiceProxy
    {
        public PH1ServiceProxy()
			: base("CarpaServer/CarpaServer.PH.PH1Service.ajax")
		{
		}
    }
}
