/*
 * Points a page service proxy at one server endpoint path and adds no calls of its own.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class BillDzCxGcSpXsHhServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BillDzCxGcSpXsHhServiceProxy():base("CarpaServer/CarpaServer.Account.BillDzCxGcSpXsHhService.ajax") {}
	}
}
