/*
 * Client proxy bound to the CheckeSkAtypeSelectorService ajax path; it only supplies that path to
 * PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class CheckeSkAtypeSelectorServiceProxy : PageServiceProxy
	{
		public CheckeSkAtypeSelectorServiceProxy():
			base("CarpaServer/CarpaServer.Account.CheckeSkAtypeSelectorService.ajax")
		{
		}
	}
}
