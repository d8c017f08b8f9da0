/*
 * Binds a page service proxy to a single endpoint path and declares nothing else.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class BillDzCxServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BillDzCxServiceProxy():base("CarpaServer/CarpaServer.Account.BillDzCxService.ajax") {}
	}
}
