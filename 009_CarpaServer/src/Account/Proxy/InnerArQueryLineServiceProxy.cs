/*
 * Only points the base proxy at its service path and declares no calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class InnerArQueryLineServiceProxy : PageServiceProxy
	{
		public InnerArQueryLineServiceProxy()
			: base("CarpaServer/CarpaServer.Account.InnerArQueryLineService.ajax")
		{
		}
	}
}
