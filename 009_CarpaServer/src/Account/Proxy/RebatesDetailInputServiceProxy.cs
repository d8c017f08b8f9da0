/*
 * Points a page service proxy at the RebatesDetailInputService ajax path and adds no calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class RebatesDetailInputServiceProxy : Carpa.Net.PageServiceProxy
    {
		public RebatesDetailInputServiceProxy() : base("CarpaServer/CarpaServer.Account.RebatesDetailInputService.ajax") { }
		
    }
}
