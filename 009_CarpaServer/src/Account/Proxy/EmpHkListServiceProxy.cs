/*
 * Configures a page service proxy with one endpoint path and declares no extra operations.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class EmpHkListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public EmpHkListServiceProxy():base("CarpaServer/CarpaServer.Account.EmpHkListService.ajax") {}
	}
}
