/*
 * Binds the VipConsumptionDetailService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.Nvip.Proxy
{
	public class VipConsumptionDetailServiceProxy : Carpa.Net.PageServiceProxy
	{
		public VipConsumptionDetailServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipConsumptionDetailService.ajax")
		{
		}
	}
}
