/*
 * Binds the page service proxy base to the month-end config service's ajax path and adds no calls.
 */
namespace CarpaServer.Pos.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class PosMonthEndConfigServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PosMonthEndConfigServiceProxy() : 
				base("CarpaServer/CarpaServer.Pos.PosMonthEndConfigService.ajax")
		{
		}
	}
}
