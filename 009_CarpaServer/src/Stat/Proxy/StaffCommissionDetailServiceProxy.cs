/*
 * Sets the endpoint path for a page service proxy and declares no operations of its own.
 */
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
	public class StaffCommissionDetailServiceProxy : Carpa.Net.PageServiceProxy
	{
		public StaffCommissionDetailServiceProxy():base("CarpaServer/CarpaServer.Stat.StaffCommissionDetailService.ajax") {}
	}
}
