/*
 * Extends GoodsBillServiceProxy for the RepairShowOutPtypeDetailService endpoint, adding nothing
 * else.
 */
namespace CarpaServer.Vch.Proxy
{
	public class RepairShowOutPtypeDetailServiceProxy : GoodsBillServiceProxy
	{
		public RepairShowOutPtypeDetailServiceProxy() : base("CarpaServer/CarpaServer.Vch.RepairShowOutPtypeDetailService.ajax") {}

	}
} 
