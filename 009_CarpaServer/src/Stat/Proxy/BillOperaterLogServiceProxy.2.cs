/*
 * Proxy bound to the BillOperaterLogService endpoint path; it declares no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
using Carpa.CoreFX;

namespace CarpaServer.Stat.Proxy {
	public class BillOperaterLogServiceProxy : PageServiceProxy
	{
		public BillOperaterLogServiceProxy()
			: base("CarpaServer/CarpaServer.Stat.BillOperaterLogService.ajax")
		{
		}
	}
}
