/*
 * Three address-only proxies for stock pages. Each constructor passes
 * CarpaServer/CarpaServer.Stock.<service>.ajax to PageServiceProxy, and no class adds actions.
 */
namespace CarpaServer.Stock.Proxy
{
 
	#region MultStockDetailServiceProxy
	
	public class MultStockDetailServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public MultStockDetailServiceProxy()
			:base("CarpaServer/CarpaServer.Stock.MultStockDetailService.ajax")
		{
		}
	
	}
	
	#endregion
	#region LoseOverFlowSearchDetailServiceProxy
	
	public class LoseOverFlowSearchDetailServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public LoseOverFlowSearchDetailServiceProxy()
			:base("CarpaServer/CarpaServer.Stock.LoseOverFlowSearchDetailService.ajax")
		{
		}
	
	}
	
	#endregion
	#region CargoDistributeinputServiceProxy
	
	/// <summary>
	/// The address keeps the lowercase "input" in CargoDistributeinputService, matching the class
	/// name, and it is sent as written.
	/// </summary>
	public class CargoDistributeinputServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public CargoDistributeinputServiceProxy()
			:base("CarpaServer/CarpaServer.Stock.CargoDistributeinputService.ajax")
		{
		}
	
	}
	
	#endregion
}
