/*
 * Gives a page service proxy its endpoint path; every call it makes is inherited.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class BillDzCxInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BillDzCxInputServiceProxy():base("CarpaServer/CarpaServer.Account.BillDzCxInputService.ajax") {}
	}
}
