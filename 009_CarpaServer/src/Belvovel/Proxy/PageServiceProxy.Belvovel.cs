/*
 * Two address-only proxies for Belvovel page services. Neither class adds actions, so callers use
 * the inherited PageServiceProxy members against the address each constructor passes up.
 */
namespace CarpaServer.Belvovel.Proxy
{
 
	#region BelvovelSaleBackLoadConditionServiceProxy
	
	public class BelvovelSaleBackLoadConditionServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public BelvovelSaleBackLoadConditionServiceProxy()
			:base("CarpaServer/CarpaServer.Belvovel.BelvovelSaleBackLoadConditionService.ajax")
		{
		}
	
	}
	
	#endregion
	#region BtypeRelationInputServiceProxy
	
	/// <summary>
	/// Address-only proxy bound to the Belvovel relation input service.
	/// </summary>
	public class BtypeRelationInputServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public BtypeRelationInputServiceProxy()
			:base("CarpaServer/CarpaServer.Belvovel.BtypeRelationInputService.ajax")
		{
		}
	
	}
	
	#endregion
}
