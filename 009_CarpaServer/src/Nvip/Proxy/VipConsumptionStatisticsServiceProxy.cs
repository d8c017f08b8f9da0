/*
 * Binds the VipConsumptionStatisticsService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.Nvip.Proxy
{
	public class VipConsumptionStatisticsServiceProxy : Carpa.Net.PageServiceProxy
	{
		public VipConsumptionStatisticsServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipConsumptionStatisticsService.ajax")
		{
		}
	}
}
