/*
 * Binds the base page proxy to its service path; no calls are added.
 */
using Carpa.Net;

namespace CarpaServer.Test.Proxy
{
	public class BillIndexCxPage1ServiceProxy : PageServiceProxy
	{
		public BillIndexCxPage1ServiceProxy()
			: base("CarpaServer/CarpaServer.Test.BillIndexCxPage1Service.ajax")
		{
		}
	}
}
